using com.garlator.model.artifact;

namespace com.garlator.model.business.dao
{
    public interface IArtifactDAO
    {
        /// <summary>
        /// Seed rows are keyed by the model's artifactId.
        /// </summary>
        ArtifactModel LoadArtifactById(int artifactId);
        void Update(ArtifactModel artifactModel);
        int Insert(ArtifactModel artifactModel);
    }
}
