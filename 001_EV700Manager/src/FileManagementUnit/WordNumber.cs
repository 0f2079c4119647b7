namespace EV700Manager.FileManagementUnit
{
    /// <summary>A word sound found in a project: its WORDnnnn folder number and its word number.</summary>
    public class WordNumber
    {
        public int FolderNum;
        public int WordNum;
    }
}
