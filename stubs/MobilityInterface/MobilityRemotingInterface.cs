// Stand-in for the remoting interface assembly that Form1 imports: only the member it calls.
namespace MobilityInterface
{
    public interface MobilityRemotingInterface
    {
        /// <summary>
        /// Stops sharing sharedName (shared from sharedFolder); true when the share was removed.
        /// </summary>
        bool RemoveSharedFolder(string sharedName, string sharedFolder);
    }
}
