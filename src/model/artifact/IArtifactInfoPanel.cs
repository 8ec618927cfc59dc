namespace com.garlator.model.artifact
{
    /// <summary>
    /// Sell button of the artifact info panel.
    /// </summary>
    public interface IArtifactInfoPanel
    {
        void OnSellArtifact(int artifactId);
    }
}
