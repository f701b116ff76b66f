using System;
using System.Security.Cryptography;
using System.IO;
using System.Reflection;
using Text;

namespace App.Security
{
	/// <summary>
	/// Encrypts and decrypts strings with a Rijndael key and IV.
	/// </summary>
	internal class RijndaelCipher
	{
		#region Private Fields
		private BytePair m_securityTool;
		#endregion

		#region Ctors
		/// <summary>
		/// Use this constructor if you just want to execute.
		/// </summary>
		public RijndaelCipher()
		{
			// Each instance made this way gets its own random key and IV; data encrypted with it
			// can only be decrypted by this same instance unless the keys are saved.
			GenerateKeys();
		}

		/// <summary>
		/// Use this constructor if you want to use the stored key. It will load the key only if param is true.
		/// </summary>
		/// <param name="saveKeyToDisk"></param>
		public RijndaelCipher(bool saveKeyToDisk)
		{
			// When false, no key is loaded and m_securityTool stays null, so the one-argument
			// encrypt and decrypt calls fail until keys are loaded or generated.
			if (saveKeyToDisk == true)
			{
				LoadKeys();
			}
		}
		#endregion

		#region Public Methods
		#region Encrypt
		/// <summary>
		/// Encrypt string
		/// </summary>
		internal byte[] EncryptString(string plainText)
		{
			return this.EncryptString(plainText, this.m_securityTool);
		}

		/// <summary>
		/// Encrypt string
		/// </summary>
		internal byte[] EncryptString(string plainText, BytePair securityTool)
		{
			return this.EncryptString(plainText, securityTool.FirstBytes, securityTool.SecondBytes);
		}

		/// <summary>
		/// Encrypt string
		/// </summary>
		private byte[] EncryptString(string plainText, byte[] key, byte[] iv)
		{
			// An empty string is refused as well as null, and both raise ArgumentNullException.
			if (plainText == null || plainText.Length <= 0)
			{
				throw new ArgumentNullException(StringTable.GetString132());
			}

			if (key == null || key.Length <= 0)
			{
				throw new ArgumentNullException(StringTable.GetString133());
			}

			if (iv == null || iv.Length <= 0)
			{
				throw new ArgumentNullException(StringTable.GetString133());
			}

			MemoryStream memoryStream = null;
			CryptoStream cryptoStream = null;
			StreamWriter streamWriter = null;
			RijndaelManaged rijndael = null;

			try
			{
				rijndael = new RijndaelManaged();
				rijndael.Key = key;
				rijndael.IV = iv;

				ICryptoTransform transformer = rijndael.CreateEncryptor(rijndael.Key, rijndael.IV);

				memoryStream = new MemoryStream();

				cryptoStream = new CryptoStream(memoryStream, transformer, CryptoStreamMode.Write);

				streamWriter = new StreamWriter(cryptoStream);

				streamWriter.Write(plainText);
			}

			finally
			{
				// Close the streams
				if (streamWriter != null) streamWriter.Close();
				// The writer is closed first so the final padded block is flushed through the
				// crypto stream into memory.
				if (cryptoStream != null) cryptoStream.Close();
				if (memoryStream != null) memoryStream.Close();
				// Clear removes the key material from this Rijndael instance; the caller's arrays
				// are not touched.
				if (rijndael != null) rijndael.Clear();
			}

			// ToArray still works after the MemoryStream is closed, which is why the result is
			// read after the finally block.
			return memoryStream.ToArray();
		}
		#endregion

		#region Decrypt
		/// <summary>
		/// Decrypt string
		/// </summary>
		internal string DecryptToString(byte[] encryptedString)
		{
			return this.DecryptToString(encryptedString, this.m_securityTool);
		}

		/// <summary>
		/// Decrypt string
		/// </summary>
		internal string DecryptToString(byte[] encryptedString, BytePair securityTool)
		{
			return this.DecryptToString(encryptedString, securityTool.FirstBytes, securityTool.SecondBytes);
		}

		/// <summary>
		/// Decrypt string
		/// </summary>
		private string DecryptToString(byte[] encryptedString, byte[] key, byte[] iv)
		{
			if (encryptedString == null || encryptedString.Length <= 0)
			{
				throw new ArgumentNullException(StringTable.GetString134());

			}
			if (key == null || key.Length <= 0)
			{
				throw new ArgumentNullException(StringTable.GetString133());
			}

			if (iv == null || iv.Length <= 0)
			{
				throw new ArgumentNullException(StringTable.GetString133());
			}

			//variables
			MemoryStream memoryStream = null;
			CryptoStream cryptoStream = null;
			StreamReader streamReader = null;
			RijndaelManaged rijndael = null;

			string plainText = null;

			try
			{
				// Create an Rijndael object                
				rijndael = new RijndaelManaged();
				rijndael.Key = key;
				rijndael.IV = iv;

				// Create a decrytor to perform the stream transform.
				ICryptoTransform transformer = rijndael.CreateDecryptor(rijndael.Key, rijndael.IV);

				memoryStream = new MemoryStream(encryptedString);

				//transformer
				cryptoStream = new CryptoStream(memoryStream, transformer, CryptoStreamMode.Read);

				//Declare a StreamReader that we will use to read the data from our memory buffer via transformer.
				streamReader = new StreamReader(cryptoStream);

				//reading decrypted text here
				plainText = streamReader.ReadToEnd();
			}
			finally
			{
				// Close the streams
				if (streamReader != null) streamReader.Close();
				if (cryptoStream != null) cryptoStream.Close();
				if (memoryStream != null) memoryStream.Close();
				if (rijndael != null) rijndael.Clear();
			}
			return plainText;
		}

		/// <summary>
		/// Checks whether the encrypted data decrypts to the given text.
		/// </summary>
		public bool MatchesEncrypted(string plainText, byte[] encryptedString)
		{
			string decrypted = this.DecryptToString(encryptedString);
			// Ordinal string comparison; a wrong key normally causes DecryptToString to throw
			// rather than return false.
			return plainText == decrypted;
		}
		#endregion

		#region Key
		/// <summary>
		/// Loads the stored key and IV.
		/// </summary>
		internal void LoadKeys()
		{
			this.m_securityTool = AccountServices.KeyProvider.Do();
		}
		#endregion
		#endregion

		#region Private Methods
		#region Key
		/// <summary>
		/// Saves the current key and IV to the given file.
		/// </summary>
		internal void SaveKeys(string url)
		{
			System.Xml.Serialization.XmlSerializer target =
				new System.Xml.Serialization.XmlSerializer(typeof(BytePair));

			// FileMode.Create overwrites any existing file at this path.
			using (FileStream fs = new FileStream(url, FileMode.Create))
			{
				target.Serialize(fs, this.m_securityTool);
			}
		}

		/// <summary>
		/// Generates key and iv for cryptogaphic operation
		/// </summary>
		/// <returns></returns>
		internal void GenerateKeys()
		{
			RijndaelManaged rm = new RijndaelManaged();
			// Uses a 256-bit key and a 128-bit block, which is the AES block size.
			rm.KeySize = 256; //key size .
			rm.BlockSize = 128; //block size which is at present 128.
			rm.Padding = PaddingMode.PKCS7;
			rm.GenerateKey();
			rm.GenerateIV();

			this.m_securityTool = new BytePair();
			this.m_securityTool.FirstBytes = rm.Key;
			this.m_securityTool.SecondBytes = rm.IV;
		}
		#endregion

		#region Embedded Resource Usage
		/// <summary>
		/// Reads an embedded resource of this assembly as text.
		/// </summary>
		private string LoadEmbededResourceAsString(string partialName)
		{
			//getting current assembly to be able to make resource file readable
			Assembly theAssembly = Assembly.GetExecutingAssembly();
			using (Stream theStream = theAssembly.GetManifestResourceStream(Find(partialName)))
			{
				using (StreamReader reader = new StreamReader(theStream))
				{
					return reader.ReadToEnd();
				}
			}
		}

		/// <summary>
		/// Finds the full name of an embedded resource
		/// </summary>
		private string Find(string partialName)
		{
			Assembly theAssembly = Assembly.GetExecutingAssembly();
			string[] sources = theAssembly.GetManifestResourceNames();
			foreach (string name in sources)
			{
				// Returns the first resource whose name ends with the given text, so a short
				// partial name can match an unintended resource.
				if (name.EndsWith(partialName))
				{
					return name;
				}
			}
			throw new Exception(string.Format(StringTable.GetString135(), partialName));
		}
		#endregion
		#endregion
	}
}
