// Stand-in for the Google Play Games plugin: GooglePlayGames.BasicApi (client configuration,
// DataSource) and the ResponseStatus enum of GooglePlayGames.BasicApi.Multiplayer that the tree's
// own CommonTypesUtil reads.
namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// What the Play Games client is set up to offer.
	/// </summary>
	public struct PlayGamesClientConfiguration
	{
		public static readonly PlayGamesClientConfiguration DefaultConfiguration = new Builder().Build();

		private readonly bool mEnableSavedGames;

		private PlayGamesClientConfiguration(Builder builder)
		{
			mEnableSavedGames = builder.HasEnableSaveGames();
		}

		public bool IsSavedGamesEnabled
		{
			get { return mEnableSavedGames; }
		}

		public class Builder
		{
			private bool mEnableSaveGames;

			public Builder EnableSavedGames()
			{
				mEnableSaveGames = true;
				return this;
			}

			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration(this);
			}

			internal bool HasEnableSaveGames()
			{
				return mEnableSaveGames;
			}
		}
	}

	/// <summary>
	/// Where data may be read from.
	/// </summary>
	public enum DataSource
	{
		ReadCacheOrNetwork
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	/// <summary>
	/// Status of an online service call: greater than 0 is success.
	/// </summary>
	public enum ResponseStatus
	{
	}
}
