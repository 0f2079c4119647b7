namespace EV700Manager.UI
{
    /// <summary>A file of an upload list (IUpLoadDlg.SetUploadFileList).</summary>
    public class UpLoadFileState
    {
    }

    /// <summary>A file of a delete list (IUpLoadDlg.SetDeleteFileList).</summary>
    public class DeleteFileState
    {
    }
}
