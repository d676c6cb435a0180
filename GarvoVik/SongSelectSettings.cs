/*
 * Keeps the song-select font, size, bold, shadow and form options as one object that is
 * binary-serialized, Base64-encoded and stored in the single GarvoVikSettings.SongSelect_Settings
 * string. Save writes that string and Load reads it back, so both sides must use the same format.
 * When nothing is stored yet, Load builds defaults through SetDefault(true), which also saves
 * them, so the next Load decodes them instead of rebuilding. Reading goes through SettingsBinder,
 * which lets through only this class and Color.
 */
using System.Drawing;
using System.Windows.Forms;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace GarvoVik
{
	/// <summary>
	/// Manages the Song Select Settings
	/// </summary>
	[Serializable]
	public class SongSelectSettings
	{
		public SongSelectSettings()
		{
		}

		#region "Members"
		public Color SongSelect_Font_Title_Color { get; set; }
		public Color SongSelect_Font_Body_Color { get; set; }
		public string SongSelect_Font_Title_FontFamily { get; set; }
		public string SongSelect_Font_Body_FontFamily { get; set; }
		public int SongSelect_Font_Title_Size { get; set; }
		public int SongSelect_Font_Body_Size { get; set; }
		public bool SongSelect_Font_Title_UseBold { get; set; }
		public bool SongSelect_Font_Body_UseBold { get; set; }
		public bool SongSelect_Font_Title_UseShadow { get; set; }
		public bool SongSelect_Font_Body_UseShadow { get; set; }
		public bool SongSelect_SeparateTitleVerse { get; set; }
        public bool SongSelect_CloseFormAfterInsert { get; set; }
        public bool SongSelect_RemoveSongPartHeaders { get; set; }
		#endregion
		#region "Methods"

		/// <summary>
		/// Takes the same steps as the instance Save, but serializes the object passed in; the
		/// result replaces any string saved before.
		/// </summary>
		public static void Save(SongSelectSettings theseSettings)
		{
			//serializes the object into a binary stream then saves to settings
			using (MemoryStream mStream = new MemoryStream())
			{
				using (StreamReader mReader = new StreamReader(mStream))
				{
					BinaryFormatter mFormatter = new BinaryFormatter();
					mFormatter.Serialize(mStream, theseSettings);
					// Serialize leaves the position at the end of the stream, so it is rewound
					// first; without this, Read would copy nothing and the array would stay all
					// zeros.
					mStream.Position = 0;
					Byte[] bytes = new Byte[mStream.Length];
					mStream.Read(bytes, 0, bytes.Length);
					GarvoVikSettings.SongSelect_Settings = System.Convert.ToBase64String(bytes);
				}

			}
		}
		/// <summary>
		/// Serializes this instance and overwrites the stored string with its Base64 form.
		/// </summary>
		public void Save()
		{
			//serializes the object into a binary stream then saves to settings
			using (MemoryStream mStream = new MemoryStream())
			{
				using (StreamReader mReader = new StreamReader(mStream))
				{
					BinaryFormatter mFormatter = new BinaryFormatter();
					mFormatter.Serialize(mStream, this);
					mStream.Position = 0;
					Byte[] bytes = new Byte[mStream.Length];
					mStream.Read(bytes, 0, bytes.Length);
					GarvoVikSettings.SongSelect_Settings = System.Convert.ToBase64String(bytes);
				}

			}
		}

        /// <summary>
        /// Static method to load song select settings from serialized settings
        /// </summary>
        /// <returns>SongSelectSettings instance read from serialized string</returns>
		public static SongSelectSettings Load()
		{
			//streams data from settings and restores it to memory
			string mSettings = GarvoVikSettings.SongSelect_Settings;
			// An empty stored string means nothing has been saved yet, so a default object is
			// returned instead of decoding.
			if (mSettings == "")
			{
				SongSelectSettings returnSettings = new SongSelectSettings();
				returnSettings.SetDefault(true);
				return returnSettings;
			}
			// A string that is not valid Base64 throws a FormatException here, and Load does not
			// catch it, so the error reaches the caller.
			using (MemoryStream streamInput = new MemoryStream(System.Convert.FromBase64String(mSettings)))
			{

				BinaryFormatter mFormatter = new BinaryFormatter();
				// With this binder, any stored type other than this class or Color ends the read
				// with a SerializationException.
				mFormatter.Binder = new SettingsBinder();
				return (SongSelectSettings)mFormatter.Deserialize(streamInput);

			}
		}
		/// <summary>
		/// Fills in the built-in defaults, for example Arial at 40 pt for the title and 32 pt for
		/// the body in dark grey; when save is true the result is written at once through Save.
		/// </summary>
		public void SetDefault(bool save)
		{
			SongSelect_Font_Title_Color = Color.FromArgb(64, 64, 64);
			SongSelect_Font_Body_Color = Color.FromArgb(64, 64, 64);
			SongSelect_Font_Title_FontFamily = "Arial";
			SongSelect_Font_Body_FontFamily = "Arial";
			SongSelect_Font_Title_Size = 40;
			SongSelect_Font_Body_Size = 32;
			SongSelect_Font_Title_UseBold = true;
			SongSelect_Font_Body_UseBold = true;
			SongSelect_Font_Title_UseShadow = true;
			SongSelect_Font_Body_UseShadow = true;
			SongSelect_SeparateTitleVerse = false;
            SongSelect_CloseFormAfterInsert = false;
            SongSelect_RemoveSongPartHeaders = false;
			if (save == true)
			{
				Save();
			}

		}
		#endregion

		/// <summary>
		/// Only lets the settings types through when reading stored settings
		/// </summary>
		private sealed class SettingsBinder : SerializationBinder
		{
			/// <summary>
			/// Matches by full type name only; the assembly name is not checked.
			/// </summary>
			public override Type BindToType(string assemblyName, string typeName)
			{
				if (typeName == typeof(SongSelectSettings).FullName)
				{
					return typeof(SongSelectSettings);
				}
				if (typeName == typeof(Color).FullName)
				{
					return typeof(Color);
				}
				// Every other type name is refused, which stops the whole Deserialize call in
				// Load.
				throw new SerializationException("Unexpected type in song select settings: " + typeName);
			}
		}
	}

}
