// Stand-in for the device bridge: there is no device here, so it logs the request and keeps the path.
public class NativeBridge
{
    public static readonly NativeBridge Instance = new NativeBridge();

    public string lastInstallPath;

    public void InstallAPK(string path)
    {
        UnityEngine.Debug.Log("NativeBridge.InstallAPK " + path);
        lastInstallPath = path;
    }
}
