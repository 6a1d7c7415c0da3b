namespace FormBuilder
{
    /// <summary>An installed application read from the registry: its name, executable and icon.</summary>
    public class ApplicationData
    {
        public string Name;
        public string Path;
        public string IconPath;
    }
}
