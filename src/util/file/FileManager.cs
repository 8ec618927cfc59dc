using System;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator.util.file
{
	using Path = System.IO.Path; // com.garlator.Path would hide it
	/// <summary>
	/// Reads and writes game files under Application.persistentDataPath. Most methods take paths
	/// relative to that root, while the methods ending in 2, copyFile and findFile use their paths
	/// as given.
	/// </summary>
	public class FileManager 
	{	
		private string path;

		public Text console;

		public static string FILE_MODE_PLAIN = "plaintext";
		public static string FILE_MODE_ENCRYPTED = "encrypt";

		public static string FILE_MODE_APPEND = "append";
		public static string FILE_MODE_REPLACE = "replace";

		//	indica si el juego trabaja con archivos de datos en crudo o en modo encriptado
		public bool encripted;
		
		public void OnApplicationQuit()
		{
			destroyInstance();
		}

		public void destroyInstance() {}

		/// <summary>
		/// Must run before any method that uses a relative path, because path stays null until then
		/// and Path.Combine throws on null.
		/// </summary>
		public void Init()
		{
			//	obtiene el directorio
			path = GetApplicationDataPath();

			// The log folder is always the plain-mode one, gamedata/log, whatever the value of
			// encripted.
			if (checkDirectory(FileNameUtil.GetLogFolderName(false)) == false) 
			{
				createDirectory(FileNameUtil.GetLogFolderName(false));
			}

			if (checkFile(Path.Combine(FileNameUtil.GetLogFolderName(false), FileNameUtil.GetLogFileName())) == false)
			{
				createFile(FileNameUtil.GetLogFolderName(false), FileNameUtil.GetLogFileName() , string.Empty, 
					string.Format("Log File - Crated {0}\n", DateTime.Now.ToString()));
			}
		}

		//	obtiene el modo de encriptacion
		public string GetEncryptedMode()
		{
			if (encripted) 
			{
				return FILE_MODE_ENCRYPTED;
			}
			else
			{
				return FILE_MODE_PLAIN;
			}
		}

		//	obtiene la extension de los archivos segun el modo
		public string GetFileExtension()
		{
			if (encripted) 
			{
				return "dat";
			}
			else
			{
				return "xml";
			}
		}

		//	obtiene el directorio de la aplicacion
		public static string GetApplicationDataPath()
		{
			string path = string.Empty;
			
			path = Application.persistentDataPath;
			
			return path;
		}

		public static string GetStreamingApplicationDataPath()
		{
			string path = string.Empty;

			path = Application.streamingAssetsPath;
			
			return path;
		}


		public bool checkFile(string filePath){
			
			if(checkName(filePath) == false){
				return false;
			}
			
			// Path.Combine returns filePath unchanged when it is absolute, so full paths also pass
			// through this check.
			string newPath = Path.Combine(path, filePath);
			
			if (File.Exists(newPath)) {
				return true;
			}
			return false;
		}
		
		public bool checkFile2(string filePath){
			
			if(checkName(filePath) == false){
				return false;
			}
			
			if (File.Exists(filePath)) {
				return true;
			}
			return false;
		}
		
		public bool checkDirectory(string directory){
			
			if(checkName(directory) == false){
				return false;
			}
			
			if (Directory.Exists(Path.Combine(path, directory))) {
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Null or empty names count as missing, so the check methods return false instead of
		/// throwing.
		/// </summary>
		private bool checkName(string name){
			if(name == null){
				return false;
			}
			if(name.Length <= 0){
				return false;
			}
			return true;
		}
		
		public void createDirectory(string directory){
			
			if(checkDirectory(directory) == false){
				Directory.CreateDirectory(Path.Combine(path, directory));
			}
		}
		
		public void deleteDirectory(string directory){
			if(checkDirectory(directory)){
				// Recursive delete that removes the folder's whole contents.
				Directory.Delete(Path.Combine(path, directory), true);
			}
		}
		
		private void moveDirectory(string originalDestination, string newDestination){
			// Moves only when the target does not exist yet, so no folder is merged into or
			// overwritten.
			if(checkDirectory(originalDestination) && !checkDirectory(newDestination)){
				Directory.Move(Path.Combine(path, originalDestination), Path.Combine(path, newDestination));
			}
		}

		/// <summary>
		/// Overwrites an existing target. Any failure is logged and reported as false rather than
		/// thrown.
		/// </summary>
		public bool copyFile(string originalFileName, string copyFileName)
		{
			bool r = true;

			try
			{
				File.Copy(originalFileName, copyFileName, true);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				r = false;
			}
			return r;
		}
		
		/// <summary>
		/// Returns full paths, which findFiles accepts because Path.Combine keeps an absolute
		/// second argument.
		/// </summary>
		public string[] findSubDirectories(string directory){
			
			string[] subDirectories = Directory.GetDirectories(Path.Combine(path, directory));
			
			return subDirectories;
		}
		
		public string[] findFiles(string directory){
			
			string[] files = Directory.GetFiles(Path.Combine(path, directory));
			
			return files;
		}
		
		public bool findFile(string path){
            return File.Exists(path);
		}
		
		/// <summary>
		/// Writes only if the folder exists and the file does not, so an existing file is left as
		/// it is. For example, ("gamedata/log", "logFile", "txt") targets
		/// &lt;root&gt;/gamedata/log/logFile.txt.
		/// </summary>
		public void createFile(string directory, string filename, string filetype, string fileData){
			
			if(checkDirectory(directory)){
				
				string newPath = Path.Combine(directory, string.Format("{0}.{1}", filename, filetype));
				
				if(checkFile(newPath) == false){
					File.WriteAllText(Path.Combine(path, newPath), fileData);
				}
			}
		}

		public void createFile2(string fileFullPath, byte[] data){
			
			if(checkFile2(fileFullPath) == false){
				File.WriteAllBytes(fileFullPath, data);
			}
		}
		
		/// <summary>
		/// Returns null when either the folder or the file is missing.
		/// </summary>
		public string readFile(string directory, string filename, string filetype){
			
			if(checkDirectory(directory)){
				
				string newPath = Path.Combine(directory, string.Format("{0}.{1}", filename, filetype));
				
				if(checkFile(newPath)){
					string auxPath = Path.Combine(path, directory);
					newPath = Path.Combine(auxPath, string.Format("{0}.{1}", filename, filetype));
					string file = File.ReadAllText(newPath);
				
					return file;
				}
				else{
					return null;
				}
				
			}else{
				return null;
			}
		}

		public byte[] readFile(string fullPath){
			
			byte[] file = null;

			if(checkFile(fullPath))
			{
				file = File.ReadAllBytes(fullPath);	
			}

			return file;
		}

		public void deleteFile(string filePath)
		{	
			if (File.Exists(Path.Combine(path, filePath))) 
			{	
				File.Delete (Path.Combine(path, filePath));
			}
		}

		public void deleteFile2(string filePath)
		{	
			if (File.Exists(filePath)) 
			{	
				File.Delete (filePath);
			}
		}

		/// <summary>
		/// Changes nothing unless the file already exists; any mode other than REPLACE or APPEND
		/// also writes nothing.
		/// </summary>
		public void updateFile(string directory, string filename, string filetype, string fileData, string mode){
			
			if(checkDirectory(directory) && checkFile(directory + "/" + filename + "." + filetype) == true){
				if(mode == FILE_MODE_REPLACE){
					File.WriteAllText(path + "/" + directory + "/" + filename + "." + filetype, fileData);
				}
				if(mode == FILE_MODE_APPEND){
					File.AppendAllText(path + "/" + directory + "/" + filename + "." + filetype, fileData);
				}
			}
		}
		
		public void processFile(string filepath){
			File.ReadAllText(filepath);
		}
		
		/// <summary>
		/// Overwrites any existing file. A mode other than FILE_MODE_PLAIN or FILE_MODE_ENCRYPTED
		/// writes nothing.
		/// </summary>
		public void createXMLFile(string directory, string filename, string filetype, string fileData,string mode){
			
			if(checkDirectory(directory)){
				string auxPath = Path.Combine(path, directory);
				string filePath = Path.Combine(auxPath, string.Format("{0}.{1}", filename, filetype));
				
				if(mode == FILE_MODE_PLAIN){
					File.WriteAllText(filePath, fileData);
				}
				if(mode == FILE_MODE_ENCRYPTED){
					fileData = encryptData(fileData);
					File.WriteAllText(filePath, fileData);
				}
			}
		}
		
		/// <summary>
		/// In encrypted mode the text is decrypted into a tmp_-prefixed file next to the original,
		/// loaded from there, and then deleted. Any other mode returns an empty document.
		/// </summary>
		public XmlDocument parseXMLFile2(string directory, string filename, string filetype, string mode){
			
			XmlDocument doc = new XmlDocument();
			// With no resolver, external entities and DTDs referenced by the file are not fetched.
			doc.XmlResolver = null;
			
			string auxPath = Path.Combine(path, directory);
			string filePath = Path.Combine(auxPath, string.Format("{0}.{1}", filename, filetype));
			
			string tmpFilename = string.Format("{0}{1}", "tmp_", filename);
			
			string newFilepath = Path.Combine(directory, tmpFilename);
			
			if(mode == FILE_MODE_PLAIN){
				doc.Load(filePath);
			}
			if(mode == FILE_MODE_ENCRYPTED){	
				string file = readFile(directory, filename, filetype);
				file = decryptData(file);
				createFile(directory, tmpFilename, filetype, file);
				
				doc.Load(Path.Combine(path, string.Format("{0}.{1}", newFilepath, filetype)));
			}
			if(mode == FILE_MODE_ENCRYPTED){
				deleteFile(string.Format("{0}.{1}", newFilepath, filetype));
			}
			
			return doc;
		}
		
		public void SaveXMLFile(string directory, string filename, string filetype, string mode, XmlDocument xmlDoc){
			
			if(checkDirectory(directory)){
				
				string auxPath = Path.Combine(path, directory);
				string filePath = Path.Combine(auxPath, string.Format("{0}.{1}", filename, filetype));
				
				if(mode == FILE_MODE_PLAIN){
					File.WriteAllText(filePath, xmlDoc.OuterXml);
				}
				if(mode == FILE_MODE_ENCRYPTED){
					string fileData = encryptData(xmlDoc.OuterXml);
					File.WriteAllText(filePath, fileData);
				}
			}
		}
		
		//	=====================end save XML File
		
		public string encryptData(string toEncrypt){
			
			// AES in ECB mode with PKCS7 padding, with Base64 output. The UTF-8 bytes of this
			// string are the key, so its byte length must be 16, 24 or 32.
			string key = "ENCRYPTION_KEY_PLACEHOLDER_32BYT";
			byte[] keyArray = System.Text.Encoding.UTF8.GetBytes (key);
			byte[] toEncryptArray = System.Text.Encoding.UTF8.GetBytes (toEncrypt);

			RijndaelManaged rDel = new RijndaelManaged();
			rDel.Key = keyArray;
			rDel.Mode = CipherMode.ECB;
			rDel.Padding = PaddingMode.PKCS7;

			ICryptoTransform cTransform = rDel.CreateEncryptor();
			byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
			
			return Convert.ToBase64String(resultArray, 0, resultArray.Length);
		}
		
		/// <summary>
		/// Must use the same key, mode and padding as encryptData. Input that is not Base64
		/// produced by encryptData makes FromBase64String or the padding check throw.
		/// </summary>
		public string decryptData(string toDecrypt){

			string key = "ENCRYPTION_KEY_PLACEHOLDER_32BYT";
			byte[] keyArray = System.Text.Encoding.UTF8.GetBytes (key);
			
			byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);

			RijndaelManaged rDel = new RijndaelManaged();
			rDel.Key = keyArray;
			rDel.Mode = CipherMode.ECB;
			rDel.Padding = PaddingMode.PKCS7;

			ICryptoTransform cTransform = rDel.CreateDecryptor();
			byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
			return System.Text.Encoding.UTF8.GetString(resultArray);
		}

		//	=====================end Encryption
		
		//	show in console text diferents paths
		public void ShowPaths()
		{
			string pathsText = "Application.dataPath [" + Application.dataPath + "] \n";
			pathsText += "Application.streamingAssetsPath [" + Application.streamingAssetsPath + "] \n";
			
			pathsText += "Application.persistentDataPath [" + Application.persistentDataPath + "] \n";
			pathsText += "Application.temporaryCachePath [" + Application.temporaryCachePath + "] \n";
			
			WriteToConsole(pathsText);
		}

		private void WriteToConsole(string text)
		{
			// The console Text is optional; without one, the output is dropped.
			if(console != null)
			{
				console.text = text;
			}
		}

		//	builds the file system structure text
		public void ShowFileSystemStructure()
		{
			string fileSystemText = string.Empty;
			
			//	find all game's data subdirectories
			string[] subDirectories = findSubDirectories(FileNameUtil.GetGameDataFolderName(encripted));

			foreach(string dirName in subDirectories)
			{
				fileSystemText += dirName + "\n";
			}
		}

		public void ShowAllFiles()
		{
			string[] subDirectories = findSubDirectories(FileNameUtil.GetGameDataFolderName(encripted));

			string fileSystemText = string.Empty;

			foreach(string dirName in subDirectories)
			{
				// dirName is already a full path, and Path.Combine keeps it as it is.
				string[] files = findFiles(dirName);
				
				foreach(string fileName in files)
				{
					fileSystemText += fileName + "\n";
				}
			}

			WriteToConsole(fileSystemText);
		}

		//  getter
		public bool Encripted{
			get{return encripted;}
		}
	}
}
