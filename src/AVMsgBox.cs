/// <summary>
/// The message box callback type, the answers it receives, and the dialog layouts.
/// </summary>
public delegate void AVMsgBoxHandler(AVMsgBoxResponse response);

public enum AVMsgBoxResponse
{
    YES = 0,
    NO = 1,
    OK = 2,
}

public enum AVMsgBoxType
{
    YES_NO = 0,
    OK = 1,
}
