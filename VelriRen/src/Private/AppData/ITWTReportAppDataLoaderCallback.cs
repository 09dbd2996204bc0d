namespace VelriRen.Private.AppData
{
    /// <summary>Takes the report chosen for a module (its selection info) to load as its data.</summary>
    public interface ITWTReportAppDataLoaderCallback
    {
        void LoadAppData(string selectionInfo, string reportFile);
    }
}
