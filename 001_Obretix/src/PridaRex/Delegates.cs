namespace PridaRex
{
    /// <summary>
    /// DetoxManager reports a category's progress and size, and the totals, through this.
    /// </summary>
    public delegate void ProgressBarDelegate(DetoxTypes detoxType, double progress, long size, double totalProgress, long totalSize, bool isReal);
}
