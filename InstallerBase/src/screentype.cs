namespace InstallerBase
{
    /// <summary>
    /// The kinds of install screen, in wizard order; InstallScreen.CreateNode uses the value as
    /// the tree image index.
    /// </summary>
    public enum screentype
    {
        Welcome,
        Licence,
        SerialNumber,
        ChangeDir,
        Commit,
        Proceed,
        Success,
        Rollback,
        Uninstall
    }

    /// <summary>
    /// Marks the install screen settings; nothing is called through it.
    /// </summary>
    public interface IInstallScreen
    {
    }
}
