// Stand-in for the product's IoC container: it hands out the stand-ins of Stubs/ServerFile.cs.
using System;
using System.Collections.Generic;
using GARVOLIX_VSS.BusinessLogic;
using GARVOLIX_VSS.BusinessLogic.Archive.Interfaces;
using GARVOLIX_VSS.BusinessLogic.Repository;
using GARVOLIX_VSS.BusinessLogic.Repository.Interfaces;
using GARVOLIX_VSS.BusinessLogic.SystemLog;

namespace IoCService
{
    public class IoCService
    {
        static IoCService _instance;

        readonly Dictionary<Type, Func<object>> _factories = new Dictionary<Type, Func<object>>();
        readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        IoCService()
        {
            _factories[typeof(ISystemPerimeter)] = () => new Stubs.SystemPerimeter();
            _factories[typeof(IArchiveController)] = () => new Stubs.ArchiveController();
            _factories[typeof(IRepositoryManager)] = () => new RepositoryManager();
            _factories[typeof(IArchiveSettings)] = () => new Stubs.ArchiveSettings();
            _factories[typeof(ISystemLog)] = () => new Stubs.SystemLog();
        }

        public static IoCService Instance
        {
            get { return _instance ?? (_instance = new IoCService()); }
        }

        /// <summary>
        /// One instance of each service, made at its first request.
        /// </summary>
        public T Get<T>()
        {
            object service;
            if (!_services.TryGetValue(typeof(T), out service))
                _services[typeof(T)] = service = _factories[typeof(T)]();
            return (T)service;
        }
    }
}
