namespace DevExpress.UserSkins
{
    /// <summary>The name under which the client registers this skins assembly (typeof(RbdSkins).Assembly).</summary>
    public class RbdSkins : TelbetecSkins
    {
    }
}
