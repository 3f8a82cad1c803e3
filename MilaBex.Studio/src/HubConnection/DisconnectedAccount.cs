/*
 * Keeps an offline copy of a signed-in account's user name and 50-pixel icon in a folder under the
 * given base path, so the account can be shown while disconnected. Save writes a small JSON record
 * tagged with a fresh GUID, then downloads the icon in the background. ReadAsVroidAccount rebuilds
 * a minimal account from those files. Exists reports whether that succeeds, and Delete removes
 * both files.
 */
using System;
using System.IO;
using UnityEngine.Networking;
using UnityEngine;
using VRoidSDK;
using VRoidSDK.Extension.VRoidApp;

namespace MilaBex.Studio.HubConnection
{
    public class DisconnectedAccount
    {
        private readonly string _folderPath;
        private readonly string _jsonPath;
        private readonly string _iconSq50PngPath;

        public DisconnectedAccount(string basePath)
        {
            _folderPath = Path.Combine(basePath, EnvironmentConfig.SymbolPrefix + "_offline");
            _jsonPath = Path.Combine(_folderPath, "account.json");
            _iconSq50PngPath = Path.Combine(_folderPath, "account_icon_sq50.png");
        }

        /// <summary>
        /// Returns null when the file cannot be read or parsed, so callers only test for null
        /// instead of catching exceptions.
        /// </summary>
        private Json ReadJson()
        {
            string jsonString;
            try
            {
                jsonString = File.ReadAllText(_jsonPath);
            }
            catch (IOException)
            {
                // ファイルが存在しないなどIOでの失敗の場合はnullを返す
                return null;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return null;
            }
            try
            {
                // A parsed object may still have null fields if the JSON lacks them;
                // ReadAsVroidAccount checks UserName for that reason.
                return UnityEngine.JsonUtility.FromJson<Json>(jsonString);
            }
            catch (ArgumentException)
            {
                // フォーマットがJSON形式になっていないのでnullを返す
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }

            return null;
        }

        /// <summary>
        /// ユーザー名などの例外が発生したときはnullを返す
        /// </summary>
        public VroidAccount ReadAsVroidAccount()
        {
            var json = ReadJson();
            if (json == null) return null;

            var userName = json.UserName;
            if (userName == null)
                return null;

            string iconSq50PngUrl = null;
            if (File.Exists(_iconSq50PngPath))
            {
                // The local file path becomes a file URI string, so the offline icon sits in the
                // same url field that holds a web address in an online account.
                iconSq50PngUrl = new Uri(_iconSq50PngPath).ToString();
            }

            return new VroidAccount
            {
                user_detail = new UserDetail
                {
                    user = new User
                    {
                        name = userName,
                        icon = new UserIcon {sq50 = new WebImage {url = iconSq50PngUrl, width = 50, height = 50}}
                    }
                }
            };
        }

        /// <summary>
        /// This is true only when the JSON parses and has a user name; a missing icon file does not
        /// matter.
        /// </summary>
        public bool Exists()
        {
            return ReadAsVroidAccount() != null;
        }

        public void Save(VroidAccount account)
        {
            // A new GUID on every save marks this record, so the icon download below can tell
            // whether the record was replaced before it finished.
            var json = new Json {LocalGuid = Guid.NewGuid().ToString(), UserName = account.user_detail.user.name};
            if (json.UserName == null) return; // UserNameが無ければ保存する意味がないので早期リターン

            try
            {
                Directory.CreateDirectory(_folderPath);
                File.WriteAllBytes(_jsonPath,
                    System.Text.Encoding.UTF8.GetBytes(UnityEngine.JsonUtility.ToJson(json)));
            }
            catch (IOException)
            {
                // 書き込みの失敗
                return;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return;
            }

            // The icon is written only after the JSON, so a failed JSON write leaves no icon
            // behind.
            var iconSq50Url = account.user_detail.user.icon.sq50.url;
            if (iconSq50Url == null) return; // アイコンsq50のURLがnullなら早期リターン

            // iconはVroidAccountに保存されていないので、改めて保存する
            var request = new UnityEngine.Networking.UnityWebRequest(iconSq50Url);
            request.downloadHandler = new DownloadHandlerBuffer();
            var operation = request.SendWebRequest();
            operation.completed += asyncOperation =>
            {
                using (request)
                {
                    var newJson = ReadJson();
                    if (newJson == null) return;
                    // A later Save writes a different GUID, and a Delete makes ReadJson return
                    // null at the check above. Either way, this older download is dropped rather
                    // than overwriting newer state.
                    if (newJson.LocalGuid != json.LocalGuid) return; // ダウンロード中にアカウントが変わってたら処理スキップ
                    if (request.result !=
                        UnityWebRequest.Result.Success) return;

                    if (request.downloadHandler == null || !request.downloadHandler.isDone) return;

                    var bytes = request.downloadHandler.data;
                    if (bytes == null) return;

                    // The texture only checks that the bytes decode as an image; the file written
                    // is the original downloaded bytes. The finally block destroys the texture on
                    // both the failure and the success path.
                    var texture = new Texture2D(1, 1);
                    try
                    {
                        if (!texture.LoadImage(bytes))
                        {
                            // PNGやJPEG以外のフォーマットだった場合はダメなので失敗として扱う
                            return;
                        }
                    }
                    finally
                    {
                        UnityEngine.Object.Destroy(texture);
                    }

                    try
                    {
                        File.WriteAllBytes(_iconSq50PngPath, bytes);
                    }
                    catch (IOException)
                    {
                        // 書き込みの失敗
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            };
        }

        public void Delete()
        {
            // Each file is deleted on its own, so a failure on the JSON does not stop the icon
            // from being removed. The folder itself is left in place.
            foreach (var path in new[] {_jsonPath, _iconSq50PngPath})
            {
                try
                {
                    File.Delete(path);
                }
                catch (IOException)
                {
                    // ファイルが見つからない場合などはここの例外で抜けて良い
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        private class Json
        {
            public string LocalGuid;
            public string UserName;
        }
    }
}
