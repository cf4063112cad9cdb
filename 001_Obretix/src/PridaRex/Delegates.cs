namespace PridaRex
{
    /// <summary>
    /// DetoxManager reports a category's progress and size, and the totals, through this.
    /// </summary>
    public delegate void ProgressBarDelegate(DetoxTypes detoxType, double progress, long size, double totalProgress, long totalSize, bool isReal);

    /// <summary>
    /// The options window ticks or unticks a category on the main screen through this.
    /// </summary>
    public delegate void SetCheckedDelegate(DetoxTypes detoxType, bool isChecked);

    /// <summary>
    /// The warning window lets its caller go on after either button.
    /// </summary>
    public delegate void SetStartDelegate();
}
