/*
 * Writes content to the file path that the target's description returns, creating the parent
 * folder first if needed.
 */
using System.IO;

// ReSharper disable once CheckNamespace
internal class FileProfileWriter : IMessageSender
{
    private IDescribed target;

    public FileProfileWriter(IDescribed target)
    {
        this.target = target;
    }

    public void Send(string content)
    {
        string profileFullName = target.GetDescription();
        var fileInfo = new FileInfo(profileFullName);
        var profileFolder = fileInfo.Directory;
        if (!Directory.Exists(profileFolder.FullName))
            profileFolder.Create();
        // Replaces any existing file of that name.
        File.WriteAllText(profileFullName, content);
    }
}
