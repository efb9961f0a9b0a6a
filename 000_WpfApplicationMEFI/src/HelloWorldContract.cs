namespace WpfApplicationMEFI
{
    /// <summary>
    /// Contract shared by the host and the plugins: each plugin exports itself under this type.
    /// </summary>
    public interface HelloWorldContract
    {
        string Name { get; }

        string Hello();
    }
}
