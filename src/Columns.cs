namespace dotNET_Assembly_Details
{
    /// <summary>
    /// The assembly details that the lists can show, in display-name order.
    /// </summary>
    public enum Columns
    {
        Name,
        FullName,
        FileSize,
        LastModified,
        Version,
        Culture,
        PublicKeyToken,
        TargetFramework,
        RuntimeVersion,
        Platform,
        FileDescription,
        CompanyName,
        Copyright
    }
}
