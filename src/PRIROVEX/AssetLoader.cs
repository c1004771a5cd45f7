/*
 * Keeps a keyed cache of loaded content and reads it back by key or by type. Load asks the
 * ContentManager for an asset and stores it under a key when one is given, while Add stores any
 * value directly. Get, GetAll and GetAllKeys only read that dictionary. LoadFonts and LoadModels
 * walk a folder under the content root and turn each .xnb file path into a load path and a short
 * key. Load throws through CheckContentManager while _content is null.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PRIROVEX.Exts;

namespace PRIROVEX {
    public class AssetLoader {
        /// <summary>
        /// Shared instance, created the first time Instance is read.
        /// </summary>
        private static AssetLoader instance;

        private ContentManager _content;

        /// <summary>
        /// Assets by key; a later Add or keyed Load under the same key replaces the earlier value.
        /// </summary>
        private Dictionary<string, object> _loadedAssets = new Dictionary<string, object>();

        private AssetLoader() {
        }

        public static AssetLoader Instance {
            get {
                if (instance == null)
                    instance = new AssetLoader();
                return instance;
            }
        }

        /// <summary>
        /// Returns a separate loader with its own empty dictionary; the shared instance is left as
        /// it was.
        /// </summary>
        public AssetLoader CreateNewInstance() {
            return new AssetLoader();
        }

        public void Add(string key, object value) {
            _loadedAssets[key] = value;
        }

        /// <summary>
        /// The asset is cached only when assetKey is neither null nor empty; otherwise it is loaded
        /// and returned without being stored.
        /// </summary>
        public T Load<T>(string assetPath, string assetKey = null) {
            CheckContentManager();
            var asset = _content.Load<T>(assetPath);
            if (!string.IsNullOrEmpty(assetKey))
                _loadedAssets[assetKey] = asset;
            return asset;
        }

        /// <summary>
        /// Returns default(T) when the key is absent or the stored value can't be cast to T,
        /// because the cast exception is swallowed. A null assetKey makes ContainsKey throw
        /// ArgumentNullException, which is caught the same way.
        /// </summary>
        public T Get<T>(string assetKey) {
            var returnValue = default(T);
            try {
                if (_loadedAssets.ContainsKey(assetKey))
                    returnValue = (T)_loadedAssets[assetKey];
            }
            catch (System.Exception) { }
            return returnValue;
        }

        /// <summary>
        /// The filter uses "is T", so values of derived types are included and null values never
        /// match.
        /// </summary>
        public Dictionary<string, T> GetAll<T>() {
            var filteredAssets = new Dictionary<string, T>();

            foreach (var asset in _loadedAssets)
                if (asset.Value is T)
                    filteredAssets.Add(asset.Key, (T)asset.Value);
            return filteredAssets;
        }

        public List<string> GetAllKeys<T>() {
            var keys = new List<string>();

            foreach (var asset in _loadedAssets)
                if (asset.Value is T)
                    keys.Add(asset.Key);
            return keys;
        }

        private void CheckContentManager() {
            if (_content == null)
                throw new System.NullReferenceException("[AssetLoader] ContentManager is NULL");
        }

        /// <summary>
        ///     Loads ALL Fonts found in assetsFolder location and adds them to the Asset Loader Dictionary
        /// </summary>
        /// <param name="folder">Asset folder location</param>
        /// <param name="recursive">Recurse through all folders and sub folders</param>
        public void LoadFonts(string folder, bool recursive = true) {
            // A folder that doesn't already start with the content root is treated as relative to
            // it: root "Content" and folder "Fonts" give "Content\Fonts".
            if (!folder.StartsWith(_content.RootDirectory))
                folder = _content.RootDirectory + @"\" + folder;
            if (!System.IO.Directory.Exists(folder))
                return;

            var files = System.IO.Directory.GetFiles(folder);

            foreach (string file in files) {
                if (!file.EndsWith(".xnb"))
                    continue;
                // The root and its separator are cut off, so "Content\Fonts\Title.xnb" becomes
                // "Fonts\Title.xnb" before RemoveFileType. The key is only the text after the last
                // backslash, so same-named files in different subfolders overwrite each other's
                // entry.
                string key = file.Substring(_content.RootDirectory.Length + 1).RemoveFileType();
                string value = key.Substring(key.LastIndexOf('\\') + 1); // (Without extention)

                this.Load<SpriteFont>(key, value);
            }

            if (!recursive)
                return;
            // Subfolder paths already begin with the rooted folder, so the prefix check leaves
            // them unchanged on recursion.
            foreach (string dir in System.IO.Directory.GetDirectories(folder))
                LoadFonts(dir, true);
        }

        /// <summary>
        ///     Loads ALL Models found in assetsFolder location and adds them to the Asset Loader Dictionary
        /// </summary>
        /// <param name="folder">Asset folder location</param>
        /// <param name="recursive">Recurse through all folders and sub folders</param>
        public void LoadModels(string folder, bool recursive = true) {
            if (!folder.StartsWith(_content.RootDirectory))
                folder = _content.RootDirectory + @"\" + folder;
            if (!System.IO.Directory.Exists(folder))
                return;

            var files = System.IO.Directory.GetFiles(folder);

            foreach (string file in files) {
                if (!file.EndsWith(".xnb"))
                    continue;
                // Same path-to-key rule as LoadFonts, so a model shares a key with any same-named
                // asset stored earlier.
                string key = file.Substring(_content.RootDirectory.Length + 1).RemoveFileType();
                string value = key.Substring(key.LastIndexOf('\\') + 1); // Without extention

                this.Load<Model>(key, value);
            }

            if (!recursive)
                return;
            foreach (string dir in System.IO.Directory.GetDirectories(folder))
                LoadModels(dir, true);
        }
    }
}
