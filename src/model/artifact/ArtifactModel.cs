/*
 * A plain serializable record of one artifact's persisted state, which Artifact reads and writes
 * and the storage DAO loads and updates.
 */
using System;
namespace com.garlator.model.artifact {

	[Serializable]
	public class ArtifactModel
	{
		public int artifactId;
		public string artifactName;
		public string artifactDescription;
		
		public int artifactLevel;
		public int artifactMaxLevel;
		
		public double artifactBaseCost;

		public bool artifactUnlocked;

		public int artifactBuyedOrder;

		/// <summary>
		/// Leaves every field at its default value: zero, null or false.
		/// </summary>
		public ArtifactModel ()
		{}
		
		/// <summary>
		/// Copies each argument into the field of the same name with no checks.
		/// </summary>
		public ArtifactModel (int artifactId, string artifactName,
		                      string artifactDescription, 
		                      int artifactLevel, int artifactMaxLevel,
		                      double artifactBaseCost, bool artifactUnlocked,
		                      int artifactBuyedOrder)
		{
			this.artifactId = artifactId;
			this.artifactName = artifactName;
			this.artifactDescription = artifactDescription;
			this.artifactLevel = artifactLevel;
			this.artifactMaxLevel = artifactMaxLevel;
			this.artifactBaseCost = artifactBaseCost;
			this.artifactUnlocked = artifactUnlocked;
			this.artifactBuyedOrder = artifactBuyedOrder;
		}
	}
}
