/*
 * Dialog modes, numbered from zero: web view and fast-app-switch share.
 */
namespace NativeDialogModes
{	
	public enum eModes
	{
		WEBVIEW_DIALOG_MODE = 0,
		FAST_APP_SWITCH_SHARE_DIALOG = 1,
	}
}
