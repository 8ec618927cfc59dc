using System.IO;

namespace com.garlator.util.file
{
    using Path = System.IO.Path; // com.garlator.Path would hide it
    /// <summary>
    /// Folder and file names relative to the persistent data root. In encrypted mode every kind
    /// shares the single folder data and uses a short coded file name. In plain mode each kind gets
    /// its own subfolder under gamedata. These strings are stored names, so changing one leaves
    /// existing saves behind under the old name.
    /// </summary>
    public class FileNameUtil
    {
        /// <summary>
        /// In encrypted mode this folder and every per-kind folder below resolve to the same data
        /// folder.
        /// </summary>
        public static string GetGameDataFolderName(bool encripted)
        {
            if (encripted)
            {
                return "data";
            }
            else
            {
                return "gamedata";
            }
        }


        /**
         * 	Obtiene el nombre de la carpeta donde se almacena los datos de la session
         * 
         * 	@param	encripted	indica si la carpeta es para el modo encriptado
         */
        public static string GetSessionFolderName(bool encripted)
        {
            if (encripted)
            {
                return "data";
            }
            else
            {
                // Path.Combine uses the platform separator, so this gives gamedata/session on
                // Android and gamedata\session on Windows.
                return Path.Combine(GetGameDataFolderName(encripted), "session");
            }
        }
        /**
         * 	Obtiene el archivo donde se guarda los datos de session
         * 
         * 	@param	encripted	indica si el archivo es para el modo encriptado
         */
        public static string GetSessionFileName(bool encripted)
        {
            if (encripted)
            {
                // Encrypted file names share one folder, so each must stay distinct from all the
                // others.
                return "sdata01";
            }
            else
            {
                return "session";
            }
        }

        /**
         * 	Obtiene el nombre de la carpeta de datos de las opciones
         * 
         * 	@param	encripted	indica si el archivo es para el modo encriptado
         */
        public static string GetOptionFolderName(bool encripted)
        {
            if (encripted)
            {
                return "data";
            }
            else
            {
                // Plain: gamedata/options; encrypted: data.
                return Path.Combine(GetGameDataFolderName(encripted), "options");
            }
        }
        /**
         * 	Obtiene el archivo de las opciones
         * 
         * 	@param	encripted	indica si el archivo es para el modo encriptado
         */
        public static string GetOptionFileName(bool encripted)
        {
            if (encripted)
            {
                return "odata02";
            }
            else
            {
                return "options";
            }
        }

        /**
         * 	Obtiene el nombre de la carpeta de datos del jugador
         * 
         * 	@param	encripted	indica si el archivo es para el modo encriptado
         */
        public static string GetPlayerFolderName(bool encripted)
        {
            if (encripted)
            {
                return "data";
            }
            else
            {
                // Plain: gamedata/player; encrypted: data.
                return Path.Combine(GetGameDataFolderName(encripted), "player");
            }
        }
        /**
         * 	Obtiene el archivo del player
         * 
         * 	@param	encripted	indica si el archivo es para el modo encriptado
         */
        public static string GetPlayerFileName(bool encripted)
        {
            if (encripted)
            {
                return "pdata03";
            }
            else
            {
                return "player";
            }
        }

        /**
         * 	Obtiene el nombre de la carpeta de datos del stage
         * 
       * 	@param	encripted	indica si el archivo es para el modo encriptado
         */
        public static string GetStageFolderName(bool encripted)
        {
            if (encripted)
            {
                return "data";
            }
            else
            {
                return Path.Combine(GetGameDataFolderName(encripted), "stage");
            }
        }
        /**
         * 	Obtiene el archivo del stage
         * 
       * 	@param	encripted	indica si el archivo es para el modo encriptado
         */
        public static string GetStageFileName(bool encripted)
        {
            if (encripted)
            {
                return "zdata04";
            }
            else
            {
                return "stage";
            }
        }

        /**
         * 	Obtiene el nombre de la carpeta de datos del player skills
         * 
         * 	@param	encripted	indica si el archivo es para el modo encriptado
         */
        public static string GetPlayerSkillsFolderName(bool encripted)
        {
            if (encripted)
            {
                return "data";
            }
            else
            {
                return Path.Combine(GetGameDataFolderName(encripted), "playerskills");
            }
        }
        /**
         * 	Obtiene el archivo del player skills
         * 
         * 	@param	encripted	indica si el archivo es para el modo encriptado
         */
        public static string GetPlayerSkillsFileName(bool encripted)
        {
            if (encripted)
            {
                return "psdata05";
            }
            else
            {
                return "playerskills";
            }
        }

        /**
         * Obtiene el nombre de la carpeta de datos de los mini heroes
         * 
         * 	@param	encripted	indica si el archivo es para el modo encriptado
         */
        public static string GetMiniHeroesFolderName(bool encripted)
        {
            if (encripted)
            {
                return "data";
            }
            else
            {
                return Path.Combine(GetGameDataFolderName(encripted), "miniheroes");
            }
        }
        /**
         * Obtiene el archivo con la informacion de un mini heroe
         * 
         * 	@param	encripted	indica si el archivo es para el modo encriptado
         * 	@param	miniheroeId	el identificador del mini heroe
         */
        public static string GetMiniHeroeFileName(bool encripted, int miniheroeId)
        {
            if (encripted)
            {
                // The id is appended with no separator, so id 12 gives hdata0612 when encrypted
                // and heroe12 when plain.
                return string.Format("{0}{1}", "hdata06", miniheroeId);
            }
            else
            {
                return string.Format("{0}{1}", "heroe", miniheroeId);
            }
        }

        /**
         * 	Obtiene el nombre de la carpeta de datos de los items de los mini heroes
         * 
         * 	@param	encripted	indica si el archivo es para el modo encriptado
         */
        public static string GetMiniHeroesItemsFolderName(bool encripted)
        {
            if (encripted)
            {
                return "data";
            }
            else
            {
                return Path.Combine(GetGameDataFolderName(encripted), "miniheroeitems");
            }
        }
        /**
         * Obtiene el archivo con la informacion de los items de los mini heroes
         * 
         * 	@param	encripted	indica si el archivo es para el modo encriptado
         */
        public static string GetMiniHeroesItemsFileName(bool encripted)
        {
            if (encripted)
            {
                return "mhdata07";
            }
            else
            {
                return "miniheroesitems";
            }
        }

        /**
         * 	Obtiene el nombre de la carpeta de datos de los achievements
         * 
         * 	@param	encripted	indica si el archivo es para el modo encriptado
         */
        public static string GetAchievementsFolderName(bool encripted)
        {
            if (encripted)
            {
                return "data";
            }
            else
            {
                return Path.Combine(GetGameDataFolderName(encripted), "achievements");
            }
        }
        /**
         * 	Obtiene el archivo con los datos de los achievements y los recuerdos
         * 
         * 	@param	encripted	indica si el archivo es para el modo encriptado
         */
        public static string GetAchievementsFileName(bool encripted)
        {
            if (encripted)
            {
                return "adata08";
            }
            else
            {
                return "achievements";
            }
        }
        /**
         * Obtiene el archivo de logros de la acividad social 
         * 
         * 	@param	encripted	indica si el archivo es para el modo encriptado
         */
        public static string GetSocialAchievementsFileName(bool encripted)
        {
            if (encripted)
            {
                // Stored alongside adata08; there is no separate folder method for this file.
                return "adata09";
            }
            else
            {
                return "socialAchievements";
            }
        }

        /**
      * 	Obtiene el nombre de la carpeta de datos del banco de diamantes
      * 
      * 	@param	encripted	indica si el archivo es para el modo encriptado
      */
        public static string GetBankFolderName(bool encripted)
        {
            if (encripted)
            {
                return "data";
            }
            else
            {
                return Path.Combine(GetGameDataFolderName(encripted), "bank");
            }
        }
        /**
         * 	Obtiene el archivo con los datos del banco de diamantes
         * 
         * 	@param	encripted	indica si el archivo es para el modo encriptado
         */
        public static string GetBankFileName(bool encripted)
        {
            if (encripted)
            {
                return "bdata10";
            }
            else
            {
                return "diamondBank";
            }
        }

        /**
         * 	Obtiene el nombre de la carpeta de datos de los artifacts
         * 
         * 	@param	encripted	indica si el archivo es para el modo encriptado
         */
        public static string GetArtifactFolderName(bool encripted)
        {
            if (encripted)
            {
                return "data";
            }
            else
            {
                return Path.Combine(GetGameDataFolderName(encripted), "artifacts");
            }
        }
        /**
         * 	Obtiene el archivo con los datos del artifact
         * 
         * 	@param	encripted	indica si el archivo es para el modo encriptado
         * 	@param	artifactId	identificador del artifacts
         */
        public static string GetArtifactFileName(bool encripted, int artifactId)
        {
            if (encripted)
            {
                // Id 3 gives rdata113 when encrypted and artifact3 when plain.
                return string.Format("{0}{1}", "rdata11", artifactId);
            }
            else
            {
                return string.Format("{0}{1}", "artifact", artifactId);
            }
        }

        /**
         * 	Obtiene el nombre de la carpeta de datos de la ayuda
         * 
         * 	@param	encripted	indica si el archivo es para el modo encriptado
         */
        public static string GetHelpFolderName(bool encripted)
        {
            if (encripted)
            {
                return "data";
            }
            else
            {
                return Path.Combine(GetGameDataFolderName(encripted), "help");
            }
        }
        /**
         * 	Obtiene el archivo con los datos de la ayuda
         * 
         * 	@param	encripted	indica si el archivo es para el modo encriptado
         */
        public static string GetHelpFileName(bool encripted)
        {
            if (encripted)
            {
                return "hdata12";
            }
            else
            {
                return "help";
            }
        }

        /**
         * 	Obtiene el nombre de la carpeta de datos de los items obtenidos por el usuario
         * 
         * 	@param	encripted	indica si el archivo es para el modo encriptado
         */
        public static string GetPlayerItemsFolderName(bool encripted)
        {
            if (encripted)
            {
                return "data";
            }
            else
            {
                return Path.Combine(GetGameDataFolderName(encripted), "playeritems");
            }
        }
        /**
         * 	Obtiene el archivo con los datos del item obtenido
         * 
         * 	@param	encripted	indica si el archivo es para el modo encriptado
         * 	@param	itemId	identificador del item
         */
        public static string GetPlayerItemsFileName(bool encripted, int itemId)
        {
            if (encripted)
            {
                // Id 7 gives ldata137 when encrypted and item7 when plain.
                return string.Format("{0}{1}", "ldata13", itemId);
            }
            else
            {
                return string.Format("{0}{1}", "item", itemId);
            }
        }

        /**
         * 	Obtiene el nombre de la carpeta de datos de la daily dungeon
         * 
         * 	@param	encripted	indica si el archivo es para el modo encriptado
         */
        public static string GetDailyDungeonFolderName(bool encripted)
        {
            if (encripted)
            {
                return "data";
            }
            else
            {
                return Path.Combine(GetGameDataFolderName(encripted), "dailydungeon");
            }
        }
        /**
         * 	Obtiene el archivo con los datos de la daily dungeon
         * 
         * 	@param	encripted	indica si el archivo es para el modo encriptado
         */
        public static string GetDailyDungeonFileName(bool encripted)
        {
            if (encripted)
            {
                return "ddata14";
            }
            else
            {
                return "dailydungeon";
            }
        }

        /**
         * 	Obtiene el nombre de la carpeta de datos de archivos temporales
         */
        public static string GetTempFolderName()
        {
            // Ignores the mode and always lies under gamedata, even when the game runs encrypted.
            return Path.Combine(GetGameDataFolderName(false), "tmp");
        }


        /**
         * 	Obtiene el nombre de la carpeta de datos de los quests
         * 
         * 	@param	encripted	indica si el archivo es para el modo encriptado
         */
        public static string GetQuestsFolderName(bool encripted)
        {
            if (encripted)
            {
                return "data";
            }
            else
            {
                return Path.Combine(GetGameDataFolderName(encripted), "quests");
            }
        }
        /**
         * 	Obtiene el archivo con los datos de los quests 
         * 
         * 	@param	encripted	indica si el archivo es para el modo encriptado
         */
        public static string GetQuestsFileName(bool encripted)
        {
            if (encripted)
            {
                return "qdata15";
            }
            else
            {
                return "quests";
            }
        }

        /**
         * 	Obtiene el nombre de la carpeta de datos del tutorial
         * 
         * 	@param	encripted	indica si el archivo es para el modo encriptado
         */
        public static string GetTutorialFolderName(bool encripted)
        {
            if (encripted)
            {
                return "data";
            }
            else
            {
                return Path.Combine(GetGameDataFolderName(encripted), "tutorial");
            }
        }
        /**
         * 	Obtiene el archivo con los datos del tutorial
         * 
         * 	@param	encripted	indica si el archivo es para el modo encriptado
         */
        public static string GetTutorialFileName(bool encripted)
        {
            if (encripted)
            {
                return "tdata16";
            }
            else
            {
                return "tutorial";
            }
        }


        /**
         * Obtiene el nombre del archivo de log
         */
        public static string GetLogFileName()
        {
            // Has no extension; callers pass the file type separately.
            return "logFile";
        }

        /**
         * Obtiene el nombre del directorio log
         */
        public static string GetLogFolderName(bool encripted)
        {
            // Only Init in FileManager uses this, and it always passes false.
            if (encripted)
            {
                return "data";
            }
            else
            {
                return Path.Combine(GetGameDataFolderName(encripted), "log");
            }
        }

        public static string GetPepito(bool encripted)
        {
            if (encripted)
            {
                return "data";
            }
            else
            {
                // Unlike the folder names above, the plain value is not placed under gamedata.
                return "clickerenginedatabase";
            }
        }

        public static string GetPepito2(bool encripted)
        {

            // Adds -bk to GetPepito, giving clickerenginedatabase-bk in plain mode and data-bk in
            // encrypted mode.
            return string.Format("{0}-{1}", GetPepito(encripted), "bk");

        }
    }

}
