// Stand-in for the web view plugin's delegate types (UniWebView), as DelegateFactory names them.
public class UniWebView
{
	public delegate void PageStartedDelegate(string url);
	public delegate void PageFinishedDelegate(string url);
	public delegate void PageErrorReceivedDelegate(string error);
	public delegate void MessageReceivedDelegate(string message);
	public delegate void ShouldCloseDelegate();
	public delegate void KeyCodeReceivedDelegate(int keyCode);
	public delegate void OrientationChangedDelegate();
	public delegate void OnWebContentProcessTerminatedDelegate();
}

public class UniWebViewNativeResultPayload
{
}
