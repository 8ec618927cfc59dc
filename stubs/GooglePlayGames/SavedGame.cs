// Stand-in for the Google Play Games plugin: GooglePlayGames.BasicApi.SavedGame. Saved games are
// files under Application.persistentDataPath/savedgames/ (NAME.bin holds the data, NAME.txt the
// description). Callbacks run on the caller's thread: the picker's in the next frame, the others at once.
using System;
using System.IO;
using System.Text.RegularExpressions;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum SavedGameRequestStatus
	{
		Success = 1,
		InternalError = -2,
		AuthenticationError = -3,
		BadInputError = -4
	}

	public enum SelectUIStatus
	{
		SavedGameSelected = 1,
		UserClosedUI = 2,
		AuthenticationError = -3,
		BadInputError = -4
	}

	public enum ConflictResolutionStrategy
	{
		UseLongestPlaytime
	}

	/// <summary>
	/// Describes one saved game.
	/// </summary>
	public interface ISavedGameMetadata
	{
		string Filename { get; }

		string Description { get; }
	}

	/// <summary>
	/// Changes to a saved game's metadata, applied by CommitUpdate.
	/// </summary>
	public struct SavedGameMetadataUpdate
	{
		private readonly bool mDescriptionUpdated;
		private readonly string mNewDescription;

		private SavedGameMetadataUpdate(Builder builder)
		{
			mDescriptionUpdated = builder.mDescriptionUpdated;
			mNewDescription = builder.mNewDescription;
		}

		public bool IsDescriptionUpdated
		{
			get { return mDescriptionUpdated; }
		}

		public string UpdatedDescription
		{
			get { return mNewDescription; }
		}

		public struct Builder
		{
			internal bool mDescriptionUpdated;
			internal string mNewDescription;

			public Builder WithUpdatedDescription(string description)
			{
				mNewDescription = description;
				mDescriptionUpdated = true;
				return this;
			}

			public SavedGameMetadataUpdate Build()
			{
				return new SavedGameMetadataUpdate(this);
			}
		}
	}

	/// <summary>
	/// Opens, reads and writes saved games.
	/// </summary>
	public interface ISavedGameClient
	{
		void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI,
			bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback);

		void OpenWithAutomaticConflictResolution(string filename, DataSource source,
			ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

		void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata,
			byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

		void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> callback);
	}

	/// <summary>
	/// Saved games kept as files on this device. The player must be signed in. There is a single
	/// device and no other copy, so there are no conflicts to resolve.
	/// </summary>
	internal class LocalSavedGameClient : ISavedGameClient
	{
		/// <summary>The save the selection UI picks.</summary>
		internal const string DefaultSaveName = "Save";

		private static readonly Regex ValidFilename = new Regex(@"^[a-zA-Z0-9\-._~]{1,100}$");

		private readonly ILocalUser mUser;

		internal LocalSavedGameClient(ILocalUser user)
		{
			mUser = user;
		}

		/// <summary>
		/// Stands for the player choosing the default save. When it does not exist and creating
		/// is not offered, there is nothing to choose and the player closes the UI. The picker is a
		/// screen of its own: in the next frame the game goes to the background (and saves) and comes
		/// back, then the choice is answered.
		/// </summary>
		public void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI,
			bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback)
		{
			if (!mUser.authenticated)
			{
				callback(SelectUIStatus.AuthenticationError, null);
				return;
			}
			if (maxDisplayedSavedGames == 0)
			{
				callback(SelectUIStatus.BadInputError, null);
				return;
			}
			PlayerLoop.NextFrame(() =>
			{
				PlayerLoop.SendApplicationPause(true);
				PlayerLoop.SendApplicationPause(false);
				if (!showCreateSaveUI && !File.Exists(DataPath(DefaultSaveName)))
				{
					callback(SelectUIStatus.UserClosedUI, null);
					return;
				}
				callback(SelectUIStatus.SavedGameSelected, new Metadata(DefaultSaveName, ReadDescription(DefaultSaveName)));
			});
		}

		/// <summary>
		/// Opens the named save; a name not saved yet opens a new, empty one.
		/// </summary>
		public void OpenWithAutomaticConflictResolution(string filename, DataSource source,
			ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			if (!mUser.authenticated)
			{
				callback(SavedGameRequestStatus.AuthenticationError, null);
				return;
			}
			if (filename == null || !ValidFilename.IsMatch(filename))
			{
				callback(SavedGameRequestStatus.BadInputError, null);
				return;
			}
			callback(SavedGameRequestStatus.Success, new Metadata(filename, ReadDescription(filename)));
		}

		/// <summary>
		/// Writes the data (and the updated description) of an opened save.
		/// </summary>
		public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata,
			byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			if (!mUser.authenticated)
			{
				callback(SavedGameRequestStatus.AuthenticationError, null);
				return;
			}
			if (!(metadata is Metadata) || updatedBinaryData == null)
			{
				callback(SavedGameRequestStatus.BadInputError, null);
				return;
			}
			string filename = metadata.Filename;
			string description = metadata.Description;
			try
			{
				Directory.CreateDirectory(Folder());
				File.WriteAllBytes(DataPath(filename), updatedBinaryData);
				if (updateForMetadata.IsDescriptionUpdated)
				{
					description = updateForMetadata.UpdatedDescription;
					File.WriteAllText(DescriptionPath(filename), description == null ? "" : description);
				}
			}
			catch (IOException e)
			{
				Debug.LogException(e);
				callback(SavedGameRequestStatus.InternalError, null);
				return;
			}
			callback(SavedGameRequestStatus.Success, new Metadata(filename, description));
		}

		/// <summary>
		/// Reads the data of an opened save; a save never written has no data (null).
		/// </summary>
		public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> callback)
		{
			if (!mUser.authenticated)
			{
				callback(SavedGameRequestStatus.AuthenticationError, null);
				return;
			}
			if (!(metadata is Metadata))
			{
				callback(SavedGameRequestStatus.BadInputError, null);
				return;
			}
			byte[] data = null;
			try
			{
				string path = DataPath(metadata.Filename);
				if (File.Exists(path))
					data = File.ReadAllBytes(path);
			}
			catch (IOException e)
			{
				Debug.LogException(e);
				callback(SavedGameRequestStatus.InternalError, null);
				return;
			}
			callback(SavedGameRequestStatus.Success, data);
		}

		private static string Folder()
		{
			return System.IO.Path.Combine(Application.persistentDataPath, "savedgames");
		}

		private static string DataPath(string filename)
		{
			return System.IO.Path.Combine(Folder(), filename + ".bin");
		}

		private static string DescriptionPath(string filename)
		{
			return System.IO.Path.Combine(Folder(), filename + ".txt");
		}

		private static string ReadDescription(string filename)
		{
			string path = DescriptionPath(filename);
			return File.Exists(path) ? File.ReadAllText(path) : "";
		}

		/// <summary>
		/// Metadata of a save opened or selected through this client.
		/// </summary>
		private class Metadata : ISavedGameMetadata
		{
			private readonly string mFilename;
			private readonly string mDescription;

			internal Metadata(string filename, string description)
			{
				mFilename = filename;
				mDescription = description;
			}

			public string Filename
			{
				get { return mFilename; }
			}

			public string Description
			{
				get { return mDescription; }
			}

			public override string ToString()
			{
				return mFilename;
			}
		}
	}
}
