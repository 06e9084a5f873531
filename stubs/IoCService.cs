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

        readonly Dictionary<Type, object> _services;

        IoCService()
        {
            _services = new Dictionary<Type, object>
            {
                { typeof(ISystemPerimeter), new Stubs.SystemPerimeter() },
                { typeof(IArchiveController), new Stubs.ArchiveController() },
                { typeof(IRepositoryManager), new RepositoryManager() },
                { typeof(IArchiveSettings), new Stubs.ArchiveSettings() },
                { typeof(ISystemLog), new Stubs.SystemLog() }
            };
        }

        public static IoCService Instance
        {
            get { return _instance ?? (_instance = new IoCService()); }
        }

        public T Get<T>()
        {
            return (T)_services[typeof(T)];
        }
    }
}
