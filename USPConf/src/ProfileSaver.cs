/*
 * On Refresh, takes the source's label text as the profile and passes it to the sender. Any
 * exception is logged as a save failure and not rethrown.
 */
using NLog;
using System;

// ReSharper disable once CheckNamespace

internal class ProfileSaver : IRefreshable
{
    private ILabelled source;
    private IMessageSender sender;
    private ILogger logger;

    public ProfileSaver(ILabelled source, IMessageSender sender, ILogger logger)
    {
        this.source = source;
        this.sender = sender;
        this.logger = logger;
    }

    public void Refresh()
    {
        try
        {
            string profile = source.GetLabel();
            sender.Send(profile);
        }
        catch (Exception e)
        {
            logger.Error(e, "Save profile failed");
        }
    }
}
