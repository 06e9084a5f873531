using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace GUI.Client.Modules.FileSystem
{
    /// <summary>
    /// Сетевые ресурсы через mpr.dll, каждый как "удаленное имя|тип отображения". Без пути: сети и
    /// в них домены и рабочие группы; с путем: содержимое контейнера с этим удаленным именем, с
    /// раскрытием его контейнеров того же типа отображения (серверы и их общие ресурсы).
    /// </summary>
    public class ServerEnum : IEnumerable<string>
    {
        public enum ResourceScope
        {
            RESOURCE_CONNECTED = 1,
            RESOURCE_GLOBALNET = 2,
            RESOURCE_REMEMBERED = 3,
            RESOURCE_RECENT = 4,
            RESOURCE_CONTEXT = 5
        }

        public enum ResourceType
        {
            RESOURCETYPE_ANY = 0,
            RESOURCETYPE_DISK = 1,
            RESOURCETYPE_PRINT = 2,
            RESOURCETYPE_RESERVED = 8
        }

        [Flags]
        public enum ResourceUsage
        {
            RESOURCEUSAGE_CONNECTABLE = 0x1,
            RESOURCEUSAGE_CONTAINER = 0x2,
            RESOURCEUSAGE_NOLOCALDEVICE = 0x4,
            RESOURCEUSAGE_SIBLING = 0x8,
            RESOURCEUSAGE_ATTACHED = 0x10,
            RESOURCEUSAGE_ALL = RESOURCEUSAGE_CONNECTABLE | RESOURCEUSAGE_CONTAINER | RESOURCEUSAGE_ATTACHED
        }

        public enum ResourceDisplayType
        {
            RESOURCEDISPLAYTYPE_GENERIC = 0,
            RESOURCEDISPLAYTYPE_DOMAIN = 1,
            RESOURCEDISPLAYTYPE_SERVER = 2,
            RESOURCEDISPLAYTYPE_SHARE = 3,
            RESOURCEDISPLAYTYPE_FILE = 4,
            RESOURCEDISPLAYTYPE_GROUP = 5,
            RESOURCEDISPLAYTYPE_NETWORK = 6,
            RESOURCEDISPLAYTYPE_ROOT = 7,
            RESOURCEDISPLAYTYPE_SHAREADMIN = 8,
            RESOURCEDISPLAYTYPE_DIRECTORY = 9,
            RESOURCEDISPLAYTYPE_TREE = 10,
            RESOURCEDISPLAYTYPE_NDSCONTAINER = 11
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct NETRESOURCE
        {
            public ResourceScope dwScope;
            public ResourceType dwType;
            public ResourceDisplayType dwDisplayType;
            public ResourceUsage dwUsage;
            public string lpLocalName;
            public string lpRemoteName;
            public string lpComment;
            public string lpProvider;
        }

        private const int NO_ERROR = 0;
        private const int BufferSize = 16384;

        [DllImport("mpr.dll", CharSet = CharSet.Ansi)]
        private static extern int WNetOpenEnum(ResourceScope dwScope, ResourceType dwType, ResourceUsage dwUsage, IntPtr lpNetResource, out IntPtr lphEnum);

        [DllImport("mpr.dll", CharSet = CharSet.Ansi)]
        private static extern int WNetEnumResource(IntPtr hEnum, ref int lpcCount, IntPtr lpBuffer, ref int lpBufferSize);

        [DllImport("mpr.dll")]
        private static extern int WNetCloseEnum(IntPtr hEnum);

        private readonly List<string> _resources = new List<string>();

        public ServerEnum(ResourceScope scope, ResourceType type, ResourceUsage usage, ResourceDisplayType displayType, string path)
        {
            NETRESOURCE? container = null;
            if (!string.IsNullOrEmpty(path))
                container = new NETRESOURCE { dwScope = scope, dwType = type, dwUsage = ResourceUsage.RESOURCEUSAGE_CONTAINER, lpRemoteName = path };

            Enumerate(container, scope, type, usage, displayType);
        }

        private void Enumerate(NETRESOURCE? container, ResourceScope scope, ResourceType type, ResourceUsage usage, ResourceDisplayType displayType)
        {
            IntPtr containerPtr = IntPtr.Zero;
            IntPtr handle;

            if (container.HasValue)
            {
                containerPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NETRESOURCE)));
                Marshal.StructureToPtr(container.Value, containerPtr, false);
            }

            try
            {
                if (WNetOpenEnum(scope, type, usage, containerPtr, out handle) != NO_ERROR)
                    return;

                IntPtr buffer = Marshal.AllocHGlobal(BufferSize);
                try
                {
                    while (true)
                    {
                        int count = -1;
                        int size = BufferSize;
                        if (WNetEnumResource(handle, ref count, buffer, ref size) != NO_ERROR)
                            break;

                        for (int i = 0; i < count; i++)
                        {
                            var resource = (NETRESOURCE)Marshal.PtrToStructure(buffer + i * Marshal.SizeOf(typeof(NETRESOURCE)), typeof(NETRESOURCE));
                            _resources.Add(resource.lpRemoteName + "|" + resource.dwDisplayType);

                            if ((resource.dwUsage & ResourceUsage.RESOURCEUSAGE_CONTAINER) == ResourceUsage.RESOURCEUSAGE_CONTAINER && resource.dwDisplayType == displayType)
                                Enumerate(resource, scope, type, usage, displayType);
                        }
                    }
                }
                finally
                {
                    Marshal.FreeHGlobal(buffer);
                    WNetCloseEnum(handle);
                }
            }
            finally
            {
                if (containerPtr != IntPtr.Zero)
                {
                    Marshal.DestroyStructure(containerPtr, typeof(NETRESOURCE));
                    Marshal.FreeHGlobal(containerPtr);
                }
            }
        }

        public IEnumerator<string> GetEnumerator()
        {
            return _resources.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
