// Stand-in for the service behind MobilityRemotingInterface: serves it over an IpcChannel (port
// "ShareFolderService", object "MobilityRemotingInterface"); RemoveSharedFolder deletes the share
// from the share table through netapi32 (NetShareDel).
using System;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;

namespace MobilityService
{
    public class RemoteObject : MarshalByRefObject, MobilityInterface.MobilityRemotingInterface
    {
        [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
        private static extern uint NetShareDel(string servername, string netname, uint reserved);

        public bool RemoveSharedFolder(string sharedName, string sharedFolder)
        {
            return NetShareDel(null, sharedName, 0) == 0;
        }
    }

    internal static class Program
    {
        private static void Main()
        {
            ChannelServices.RegisterChannel(new IpcChannel("ShareFolderService"), false);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(RemoteObject), "MobilityRemotingInterface", WellKnownObjectMode.Singleton);
            Console.WriteLine("ready");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
