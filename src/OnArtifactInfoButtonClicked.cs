namespace com.garlator
{
    /// <summary>
    /// The info button of an artifact row was clicked.
    /// </summary>
    public delegate void OnArtifactInfoButtonClicked(int artifactId);
}
