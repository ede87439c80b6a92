namespace EVRALIX
{
    /// <summary>
    /// The groups under which FolderSettings keeps a working folder for each model (its grpID):
    /// chart data imported or exported as text, exported images, animations and shared settings.
    /// </summary>
    public enum FolderItems
    {
        Data = 1,
        Images = 2,
        Animations = 3,
        ShareSettings = 4
    }
}
