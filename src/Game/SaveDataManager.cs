/*
 * Keeps one game state in a static field, shared by every instance, and moves it between memory
 * and XML files named game-N.dat in Unity's persistent data folder. LoadGame must run first: it
 * reads a matching file or builds a fresh Version0, and the save, clock, player and gateway
 * methods all work on that one object.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using Models;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Game
{
    public class SaveDataManager
    {
        private static Models.GameSaveData.Version0 _saveData;
        
        // TargetVersionNumber identifies the current targeted save data structure
        // Increment when modifying the structs under SaveData
        private const int TargetVersionNumber = 0; 


        // ? Loading and saving files

        
        // This is called when Loading game scene to pre-load the game
        public void LoadGame()
        {
            string targetPath = null;
            // The last file in GetFiles order whose name ends in a number wins; the number is not
            // compared, so game-0.dat and game-3.dat rank only by listing order.
            string[] files = Directory.GetFiles(Application.persistentDataPath, "game-*.dat");
            foreach (var filePath in files)
            {
                int? versionNumber = GetVersionNumber(filePath);
                if (versionNumber != null)
                {
                    targetPath = filePath;
                }
            }

            // With no usable file, a new game lives in memory only until SaveGame writes it.
            if (targetPath == null)
            {
                Debug.Log("[SaveDataManager.LoadGame] No existing save file found, creating new object");
                _saveData = new Models.GameSaveData.Version0();
                return;
            }

            using (var stream = File.Open(targetPath, FileMode.Open))
            {
                _saveData = (Models.GameSaveData.Version0) new DataContractSerializer(typeof(Models.GameSaveData.Version0)).ReadObject(stream);
            }

            Debug.Log("[SaveDataManager.LoadGame] Loaded from " + targetPath);
        }

        public bool SaveFileExists()
        {
            // Counts any match, even one that LoadGame would skip for lacking a number.
            return Directory.GetFiles(Application.persistentDataPath, "game-*.dat").Length > 0;
        }

        public void DestroySaveData()
        {
            string[] files = Directory.GetFiles(Application.persistentDataPath, "game-*.dat");
            foreach (var filePath in files)
            {
                File.Delete(filePath);
                Debug.Log("[SaveDataManager.DestroySaveData] Deleted " + filePath);
            }
        }

        public void SaveGame()
        {
            // Before LoadGame there is nothing to write, so this returns quietly.
            if (_saveData == null)
            {
                return;
            }
            
            var stopwatch = new Stopwatch();
            stopwatch.Start();
            
            // File.Create replaces an existing file, so a save whose version is 0 always
            // overwrites game-0.dat.
            using (var stream = File.Create(Path.Combine(Application.persistentDataPath, $"game-{_saveData.version}.dat")))
            {
                new DataContractSerializer(typeof(Models.GameSaveData.Version0)).WriteObject(stream, _saveData);
            }

            stopwatch.Stop();
            Debug.Log($"[SaveDataManager.SaveGame] Save took {stopwatch.ElapsedMilliseconds}ms");
        }

        /// <summary>
        /// Parses the text after the last dash of the name without its extension. Example:
        /// game-0.dat gives game-0, dash at 4, text 0, result 0; game-a-2.dat gives 2; game-x.dat
        /// fails TryParse and game-.dat ends at the dash, so both give null.
        /// </summary>
        private int? GetVersionNumber(string fileName)
        {
            var fileNameNoExt = Path.GetFileNameWithoutExtension(fileName);
            int lastDashIndex = fileNameNoExt.LastIndexOf('-');
            
            int startIndex = lastDashIndex + 1;

            // Check if there are digits after the last dash
            if (startIndex > 0 && startIndex < fileNameNoExt.Length)
            {
                // Try parsing the substring after the last dash into an integer
                if (int.TryParse(fileNameNoExt.Substring(startIndex), out int number))
                {
                    // Return the integer
                    return number;
                }
            }

            // Return null if no valid number was found
            return null;
        }


        // ? Game Operations
        public void AddMinuteToWorldTime()
        {
            _saveData.CurrentTime = _saveData.CurrentTime.AddMinutes(1);
            Debug.Log("[SaveDataManager.AddMinuteToWorldTime] Game time is now: " + _saveData.CurrentTime);
        }
        
        public System.DateTime GetWorldTime()
        {
            // Without loaded state, the real clock is returned instead.
            if (_saveData == null)
            {
                return System.DateTime.Now;
            }
            return _saveData.CurrentTime;
        }

        public Player GetPlayer()
        {
            return _saveData.player;
        }
        
        public Gateway GetGateway()
        {
            return _saveData.gateway;
        }
    }
}
