namespace FormBuilderSVN
{
    /// <summary>The build's revision, shown by About through getBuildVersion.</summary>
    public static class FB_SVN_DATA
    {
        public const string FB_SVN_REV_STR = "1";
    }
}
