using SmuiOrig;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace DbApi.Profiles
{
	class ProfileDiskManager
	{
		private string	baseProfilesFolder;
		private string	unversionedProfilesFolder;
		private string	versionedProfilesFolder;

		internal ProfileDiskManager()
		{
			this.Initialize();
		}

		/// <summary>
		/// Only the base folder is created here. A non-zero customer id puts both the profile and
		/// versioned folders under a subfolder named by that id.
		/// </summary>
		internal void Initialize()
		{
			try
			{
				// Make sure the top of the storage area existing
				// $(Appdata)/Profiles
				this.baseProfilesFolder = SmuiApi.GetProfilesFolder();

				if (!Directory.Exists(this.baseProfilesFolder))
				{
					Directory.CreateDirectory(this.baseProfilesFolder);
				}

				// Versioned profile storage resides under
				// $(Appdata)/Profiles/versioned
				string versionedProfilesBase = Path.Combine(baseProfilesFolder, "versioned");

				// Profile storage for MAS90 resides in the sub-folders
				// $(Appdata)/Profiles/<Company Id>
				int companyId = SmuiApi.GetCustomerID();

				if (companyId != 0)
				{
					this.unversionedProfilesFolder = Path.Combine(this.baseProfilesFolder, companyId.ToString());
					this.versionedProfilesFolder = Path.Combine(versionedProfilesBase, companyId.ToString());
				}
				else
				{
					this.unversionedProfilesFolder = this.baseProfilesFolder;
					this.versionedProfilesFolder = versionedProfilesBase;
				}
			}
			catch (Exception ex)
			{
				SmuiApi.LogMessage(ex);
				throw;
			}
		}

		internal string VersionedProfilesFolder
		{
			get
			{
				return this.versionedProfilesFolder;
			}
		}

		internal string UnversionedProfilesFolder
		{
			get
			{
				return this.unversionedProfilesFolder;
			}
		}

		internal string BaseProfilesFolder
		{
			get
			{
				return this.baseProfilesFolder;
			}
		}

		internal string[] GetProfileDiskFiles(String folder)
		{
			// A three-character extension pattern also matches longer extensions such as ".xmlx",
			// so each extension is checked again, ignoring case.
			string [] rawDiskFiles = Directory.GetFiles(folder, "*.xml", SearchOption.TopDirectoryOnly);

			// I don't trust the search option on Windows, check each filename
			List<string> diskFiles = new List<string>();
			
			foreach (string rawDiskFile in rawDiskFiles)
			{
				if (String.Compare(Path.GetExtension(rawDiskFile), ".xml", true) == 0)
				{
					diskFiles.Add(rawDiskFile);
				}
			}

			return diskFiles.ToArray();
		}

		internal string[] GetProfileDiskFiles()
		{
			return this.GetProfileDiskFiles(this.VersionedProfilesFolder);
		}

		internal bool ExistsOnDisk(string profileName)
		{
			return File.Exists(this.GetProfilePath(profileName));
		}

		internal void RemoveProfile(Profile profile)
		{
			string	originalPath = profile.diskFileName;

			// Remove the original file
			if (File.Exists(originalPath))
			{
				File.Delete(originalPath);
			}

			// Remove any custom queries/templates
			String customQueriesFolder = this.GetCustomQueriesFolder(profile);

			if (Directory.Exists(customQueriesFolder))
			{
				Directory.Delete(customQueriesFolder, true);
			}
		}

		internal void SaveProfile(Profile profile)
		{
			// If the profile does not have an ID, assign it
			profile.GenerateId();

			// Determine where the file goes to the file system
			// and write it out.
			this.SaveToDisk(profile, this.GenerateFilePath(profile));
		}

		/// <summary>
		/// Order matters. Decrypt after loading, because LoadFromDisk marks profiles as encrypted.
		/// Generate and save a missing ID before AdjustAfterLoad. Invalid files in either format
		/// throw ProfileFormatException.
		/// </summary>
		internal Profile LoadProfile(string path)
		{
			Profile profile = ProfileDiskManager.LoadFromDisk(path);

			// Not versioned so try to load and convert
			if (profile == null || !profile.IsValid())
			{
				profile = this.LoadV1Profile(path);
			}

			// Well, its not valid.
			if (profile == null || !profile.IsValid())
			{
				throw new ProfileFormatException(path);
			}

			// Force the load here, otherwise subsequent calls to save with have corrupt datplo
			// We key off IsEncrypted to determine if the data is encrypted.
			profile.DecryptData();

			if (!profile.HasValidId)
			{
				// Generate an ID for the profile.
				profile.GenerateId();

				// Resave it to the disk so we never load a profile without an ID.
				SaveProfile(profile);
			}

			profile.AdjustAfterLoad();

			return profile;
		}

		internal delegate bool ReportProfileLoadError(Exception ex);

		internal List<Profile> LoadProfiles(ReportProfileLoadError reportLoadError)
		{
			List<Profile>  profiles = new List<Profile>();

			// Get all the files in the profile store and load them.
			string[] diskFiles = this.GetProfileDiskFiles();

			foreach (string diskFile in diskFiles)
			{
				// Load a profile from an xml file
				try
				{
					Profile profile = this.LoadProfile(diskFile);

					// Ensure the profile ids are unique
					if (ProfileDiskManager.FindProfile(profile.ID, profiles) == null)
					{
						profiles.Add(profile);
					}
					else
					{
						// The duplicate is thrown into this loop's own catch, so it is logged and
						// reported like a load failure. A callback returning false stops loading
						// the remaining files; with no callback every file is tried.
						throw new DuplicateProfileIdException(profile.ID);
					}
				}
				catch (Exception ex)
				{
					SmuiApi.LogMessage(ex);

					if (reportLoadError != null && !reportLoadError(ex))
					{
						break;
					}
				}
			}

			return profiles;
		}

		internal List <Profile> LoadProfiles()
		{
			return this.LoadProfiles(null);
		}

		/// <summary>
		/// Reuses the profile's own file when the name still maps to it, ignoring case. Otherwise
		/// it picks the first free name: "A/B" gives "A_B.xml", then "A_B (2).xml", "A_B (3).xml".
		/// </summary>
		private string GenerateFilePath(Profile profile)
		{
			string path = string.Empty;
			string originalProfileName = string.Empty;

			// If we passed in a profile and it has a diskFileName then the existing
			// file will not matter -- we want to write it out to the same file.
			if (!string.IsNullOrEmpty(profile.diskFileName))
			{
				originalProfileName = Path.GetFileNameWithoutExtension(profile.diskFileName);
			}

			{
				int i = 1;

				while (true)
				{
					string profileName;
				
					if (i > 1)
					{
						profileName = string.Format("{0} ({1})", profile.Name, i);
					}
					else
					{
						profileName = profile.Name;
					}

					// Check for a valid filename make it valid if necessary
					profileName = Normalize(profileName);

					path = this.GetProfilePath(profileName);
				
					if (!File.Exists(path))
					{
						break;
					}
					else
					if (String.Compare(profileName, originalProfileName, true) == 0)
					{
						break;
					}

					i++;
				}
			}

			return path;
		}

		private static string Normalize(string name)
		{
			StringBuilder allowedChars = new StringBuilder();

			// bug 15990:  Don't allow weird characters in the file name
			if (!string.IsNullOrEmpty(name))
			{
				foreach (char nameChar in name)
				{
					if (ProfileDiskManager.IsValidFileNameChar(nameChar))
					{
						allowedChars.Append(nameChar);
					}
					else
					{
						allowedChars.Append('_');
					}
				}
			}

			return allowedChars.ToString();
		}

		private static bool IsValidFileNameChar(char nameChar)
		{
			return Array.IndexOf(Path.GetInvalidFileNameChars(), nameChar) == -1;
		}

		private string GetProfilePath(string profileName)
		{
			string profileFile = profileName + ".xml";

			string profilePath = Path.Combine(this.versionedProfilesFolder, profileFile);

			return profilePath;
		}

		internal string GetCustomQueriesFolder()
		{
			return Path.Combine(this.versionedProfilesFolder, "CustomQueries");
		}

		internal string GetCustomQueriesFolder(Profile profile)
		{
			string folder = string.Empty;

			if (!String.IsNullOrEmpty(profile.diskFileName))
			{
				String profileName = Path.GetFileNameWithoutExtension(profile.diskFileName);
				folder = Path.Combine(this.GetCustomQueriesFolder(), profileName);
			}

			return folder;
		}

		/// <summary>
		/// The temporary file sits in the same folder, so the final File.Move is a rename.
		/// File.Move fails if the target exists, which is why the old file is deleted first. Only
		/// the clone is encrypted; the caller's profile stays decrypted.
		/// </summary>
		private void SaveToDisk(Profile profile, string path)
		{
			// We don't want to write the file in place, e.g., if something fails
			// when writing it out we will be a corrupt profile on the file system.
			string tempPath = Path.Combine(this.versionedProfilesFolder, Path.GetRandomFileName());

			// Clone whatever the underlying profile type is.
			Profile profileToSave = (Profile)profile.Clone();

			// Encrypt the data before writing it to disk.
			profileToSave.EncryptData();

			// Ensure we have a valid ID
			profileToSave.GenerateId();

			// Save the profile out to disk.
			using (TextWriter tw = new StreamWriter(tempPath))
			{
				XmlSerializer xml = new XmlSerializer(typeof(Profile));

				xml.Serialize(tw, profileToSave);
			}

			if (File.Exists(profile.diskFileName))
			{
				File.Delete(profile.diskFileName);
			}

			File.Move(tempPath, path);

			// Check to see if the Queries folder exists before we rename profile file.  If there is
			// a name change preserve the queries folder in the new name.
			String tempQueriesFolder = this.GetCustomQueriesFolder(profile);

			// Move the profile out to its destination.
			profile.diskFileName = path;

			String permQueriesFolder = this.GetCustomQueriesFolder(profile);

			if (!String.IsNullOrEmpty(tempQueriesFolder) && !String.IsNullOrEmpty(permQueriesFolder))
			{
				if (Directory.Exists(tempQueriesFolder) && !Directory.Exists(permQueriesFolder))
				{
					Directory.Move(tempQueriesFolder, permQueriesFolder);
				}
			}
		}

		private Profile LoadV1Profile(string path)
		{
			// We might be loading a version 1 file.
			Profile profile = Version1.Profile_V1.LoadAndConvert(path);

			if (profile != null && profile.IsValid())
			{
				// The V1 file is moved to a backup first, so SaveToDisk can write the converted
				// profile to the same path.
				ProfileDiskManager.CreateFileBackup(path);

				// Save the converted profile to disk.
				this.SaveToDisk(profile, path);
			}

			return profile;
		}

		private static Profile LoadFromDisk(string path)
		{
			Profile profile = null;

			profile = VersionedProfileLoader.Load(path);

			if (profile != null && profile.IsValid())
			{
				// The profile is stored encrypted, we start this way
				profile.encrypted = true;

				// Keep track of where we load the profile from so we have a definitive
				// pointer for referencing the queries and templates. 
				profile.diskFileName = path;
			}

			return profile;
 		}

		/// <summary>
		/// Backup names are "x.xml.backup", then "x.xml (2).backup", and so on. Each IOException
		/// from an existing name moves on to the next number.
		/// </summary>
		private static void CreateFileBackup(string path)
		{
			// We have a valid V1 profile, let's create a backup and save it to the current version
			int i = 0;

			while (true)
			{
				string backupPath = null;

				try
				{
					if (++i > 1)
					{
						backupPath = string.Format("{0} ({1}).backup", path, i);
					}
					else
					{
						backupPath = string.Format("{0}.backup", path);
					}

					File.Move(path, backupPath); // an exception will occur if the file already exists

					break;
				}
				catch (System.IO.IOException)
				{
					if (!File.Exists(backupPath))
					{
						throw;
					}
				}
			}
		}

		internal static Profile FindProfile(string id, IEnumerable<Profile> profiles)
		{
			foreach (Profile profile in profiles)
			{
				if (profile.HasId(id))
				{
					// Make sure we're producing decrypted profiles on search
					profile.DecryptData();

					return profile;
				}
			}

			return null;
		}
	}
}
