/*
 * Turns event data into spoken announcements and forwards text or data to other apps over HTTP.
 * Speak takes its server urls from GetTTSServerUrls and tries each one on a background thread
 * through RequestSpeech. The first audio reply goes to Play, which checks it with TryReadWav and
 * plays the PCM samples. The current player is shared through _player under _lockCS, so
 * StopPreSpeak can cut it off from another thread. GetSpeakText fills a template from JSON values,
 * and SendToTTSAppProc builds a request from a SendToOtherAppSetting, calling Login first when a
 * bearer token is needed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.Common.Controllers;

namespace ObdeNix.ALPR.UserControls.Services
{
    /// <summary>
    /// Spoken announcements. The text is posted to the speech servers of the action setting
    /// (JSON {text, speed, language, id}); the WAV audio they answer with plays through
    /// PcmWaveOutPlayer. The same text, or the data it was made from, can also go to other apps.
    /// </summary>
    public class TTSService
    {
        /// <summary>
        /// Milliseconds allowed for speech, app and login requests.
        /// </summary>
        private const int requestTimeOut = 15000;
        /// <summary>
        /// Matched case-insensitively anywhere in a url to mark servers that take a voice id.
        /// </summary>
        private const string nextITServerName = "nextit";
        /// <summary>
        /// Query name read from such a url and copied into the request body.
        /// </summary>
        private const string nextITVoiceParameter = "voice_id";

        private readonly object _lockCS = new object();
        /// <summary>
        /// The player currently speaking, or null; read and replaced only under _lockCS.
        /// </summary>
        private PcmWaveOutPlayer _player;

        #region Server urls

        /// <summary>
        /// The urls of an address list separated by commas or new lines.
        /// </summary>
        public static IEnumerable<string> GetTTSServerUrls(string addressList)
        {
            if (string.IsNullOrWhiteSpace(addressList))
            {
                return new List<string>();
            }

            // Commas and both line-ending characters split the list, and whitespace-only entries
            // are dropped. For example, "a, b\r\n\r\nc" gives a, b and c.
            return addressList.Split(new[] { ',', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => x.Trim())
                .Where(x => x.Length > 0)
                .ToList();
        }

        /// <summary>
        /// A NextIT speech server is one whose host or path names it; it needs a voice id.
        /// </summary>
        public static bool IsNextITTTSServer(string url)
        {
            // A plain substring test, so the name counts whether it is in the host, the path or
            // the query.
            return !string.IsNullOrEmpty(url) && url.IndexOf(nextITServerName, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Reads the voice id (voice_id) and the url without its query. False when the url has no
        /// voice id.
        /// </summary>
        public static bool TryGetNextITTTSServerVoiceParameter(string url, out string voiceId, out string baseUrl)
        {
            voiceId = null;
            baseUrl = null;
            // Relative or malformed urls fail here and leave both outputs null.
            if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri))
            {
                return false;
            }

            voiceId = HttpUtility.ParseQueryString(uri.Query)[nextITVoiceParameter];
            baseUrl = uri.GetLeftPart(UriPartial.Path);
            return !string.IsNullOrWhiteSpace(voiceId);
        }

        #endregion

        #region Speak

        /// <summary>
        /// Speaks text through the speech servers: serverAddress, or the address list of the
        /// action setting when null. The first server that answers with audio is played; a call
        /// with isForce stops what is playing first. onCompleted runs when playing ends. Runs on a
        /// background thread.
        /// </summary>
        public void Speak(string text, string serverAddress, Action onCompleted, int speed, bool isForce, string id, int language)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return;
            }

            // The setting is read once here, so UseProxyTTS stays fixed for this whole call even
            // if the setting changes while the thread runs.
            var setting = ActionAndNotifySettingViewModel.Instance.Setting;
            var urls = GetTTSServerUrls(serverAddress ?? setting.SpeakFromAnotherServerAddress).ToList();
            if (urls.Count == 0)
            {
                Global.WriteLog("TTS: no speech server set");
                return;
            }

            // Stopping happens on the calling thread before the new thread starts. Without
            // isForce, nothing here stops the current audio.
            if (isForce)
            {
                StopPreSpeak();
            }

            new BackgroundThread(() =>
            {
                try
                {
                    // Servers are tried in order: one that fails or returns an empty body is
                    // skipped, and once audio has played no further server is asked.
                    foreach (var url in urls)
                    {
                        var audio = RequestSpeech(url, text, speed, language, id, setting.UseProxyTTS);
                        if (audio != null)
                        {
                            Play(audio);
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Global.WriteLog(ex);
                }
                finally
                {
                    // Runs on every path of the thread: after playing, after all servers fail, or
                    // after an exception. The early returns above the thread do not call it.
                    onCompleted?.Invoke();
                }
            }).Start();
        }

        private byte[] RequestSpeech(string url, string text, int speed, int language, string id, bool useProxy)
        {
            var requestUrl = url;
            var body = new Dictionary<string, object>
            {
                { "text", text },
                { "speed", speed },
                { "language", language },
                { "id", id }
            };
            // The full url, query included, is posted. The voice id is also copied into the body
            // when the url carries one, and the base url is not used.
            if (IsNextITTTSServer(url) && TryGetNextITTTSServerVoiceParameter(url, out string voiceId, out _))
            {
                body[nextITVoiceParameter] = voiceId;
            }

            try
            {
                var request = (HttpWebRequest)WebRequest.Create(requestUrl);
                request.Method = "POST";
                request.ContentType = "application/json; charset=utf-8";
                request.Timeout = requestTimeOut;
                // With the proxy off, Proxy is set to null, so no system proxy applies.
                request.Proxy = useProxy ? HttpController.Proxy : null;
                var data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }

                // GetResponse throws for error statuses, which lands in the catch. An empty body
                // returns null so that Speak tries the next server.
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var stream = response.GetResponseStream())
                using (var memory = new MemoryStream())
                {
                    stream.CopyTo(memory);
                    return memory.Length > 0 ? memory.ToArray() : null;
                }
            }
            catch (Exception ex)
            {
                Global.WriteLog("TTS " + url + " fail: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Plays 16-bit PCM WAV audio and waits until it ends or StopPreSpeak is called.
        /// </summary>
        private void Play(byte[] wav)
        {
            // Audio that is not 16-bit PCM WAV is rejected before any player is created.
            if (!TryReadWav(wav, out int sampleRate, out short channels, out int dataOffset, out int dataLength))
            {
                Global.WriteLog("TTS: the server did not answer with 16-bit PCM WAV audio");
                return;
            }

            var player = new PcmWaveOutPlayer(sampleRate, channels);
            // Publishing the player lets StopPreSpeak reach it while Write and Complete block this
            // thread.
            lock (_lockCS)
            {
                _player = player;
            }

            try
            {
                // Only the data chunk is copied, so header and trailing chunks never reach the
                // player.
                var pcm = new byte[dataLength];
                Buffer.BlockCopy(wav, dataOffset, pcm, 0, dataLength);
                player.Write(pcm);
                player.Complete();
            }
            catch (PcmWaveOutException ex)
            {
                Global.WriteLog(ex);
            }
            finally
            {
                lock (_lockCS)
                {
                    // Cleared only if this is still the current player: StopPreSpeak or a newer
                    // Play may already have replaced it, and that player must stay reachable.
                    if (_player == player)
                    {
                        _player = null;
                    }
                }
                player.Dispose();
            }
        }

        private static bool TryReadWav(byte[] wav, out int sampleRate, out short channels, out int dataOffset, out int dataLength)
        {
            sampleRate = 0;
            channels = 0;
            dataOffset = 0;
            dataLength = 0;
            // A RIFF file starts with "RIFF", a 4-byte size and "WAVE"; the chunks follow from
            // byte 12.
            if (wav == null || wav.Length < 12 || Encoding.ASCII.GetString(wav, 0, 4) != "RIFF" || Encoding.ASCII.GetString(wav, 8, 4) != "WAVE")
            {
                return false;
            }

            var bitsPerSample = 0;
            var pos = 12;
            while (pos + 8 <= wav.Length)
            {
                var chunkId = Encoding.ASCII.GetString(wav, pos, 4);
                // Each chunk is a 4-byte id and a 4-byte size, then its data.
                var chunkSize = BitConverter.ToInt32(wav, pos + 4);
                var chunkData = pos + 8;
                if (chunkId == "fmt " && chunkData + 16 <= wav.Length)
                {
                    // Format code 1 is uncompressed PCM; any other format fails at once.
                    if (BitConverter.ToInt16(wav, chunkData) != 1)
                    {
                        return false;
                    }
                    // Inside fmt, channels are at offset 2, the sample rate at 4 and bits per
                    // sample at 14.
                    channels = BitConverter.ToInt16(wav, chunkData + 2);
                    sampleRate = BitConverter.ToInt32(wav, chunkData + 4);
                    bitsPerSample = BitConverter.ToInt16(wav, chunkData + 14);
                }
                else if (chunkId == "data")
                {
                    dataOffset = chunkData;
                    // The length is clamped to the bytes actually present, so a cut-off reply
                    // still plays what arrived.
                    dataLength = Math.Min(chunkSize, wav.Length - chunkData);
                    break;
                }
                // Chunks are padded to an even length: a 17-byte chunk at 12 has its data at 20,
                // and the next chunk starts at 20 + 17 + 1 = 38.
                pos = chunkData + chunkSize + (chunkSize & 1);
            }

            // A data chunk met before fmt leaves bitsPerSample at 0, so that order is rejected
            // too.
            return bitsPerSample == 16 && channels > 0 && sampleRate > 0 && dataLength > 0;
        }

        /// <summary>
        /// Stops what is being spoken.
        /// </summary>
        public void StopPreSpeak()
        {
            PcmWaveOutPlayer player;
            lock (_lockCS)
            {
                // The player is taken and cleared under the lock, then stopped outside it.
                player = _player;
                _player = null;
            }
            player?.Stop();
        }

        #endregion

        #region Speak text

        /// <summary>
        /// Fills the template from the values of json (its "tts" object) and of the API answer.
        /// "{key}" becomes the value; "[key ? A : B]" becomes A when key has a value and B
        /// otherwise, where "null" stands for nothing. Leftover separators are trimmed.
        /// </summary>
        public string GetSpeakText(int camId, string json, string apiResult, string guid, string template)
        {
            if (string.IsNullOrWhiteSpace(template))
            {
                return string.Empty;
            }

            // Names compare case-insensitively. json is added after apiResult, so its values win
            // when both have the same name.
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            AddValues(values, apiResult);
            AddValues(values, json);

            // Conditionals are replaced first, so placeholders inside the chosen branch are filled
            // by the next step. With plate = 12-34, "[plate ? Plate {plate} : null]" becomes
            // "Plate {plate}" and then "Plate 12-34"; with no plate it becomes empty. Brackets
            // cannot nest, the key cannot hold '?', and the first branch cannot hold ':'.
            var text = Regex.Replace(template, @"\[\s*([^\[\]\?]+?)\s*\?([^\[\]:]*):([^\[\]]*)\]", m =>
            {
                var key = m.Groups[1].Value.Trim();
                var branch = values.TryGetValue(key, out string value) && !string.IsNullOrWhiteSpace(value) ? m.Groups[2].Value : m.Groups[3].Value;
                branch = branch.Trim();
                return branch == "null" ? string.Empty : branch;
            });

            // Unknown keys become empty instead of being left as braces.
            text = Regex.Replace(text, @"\{([^{}]+)\}", m => values.TryGetValue(m.Groups[1].Value.Trim(), out string value) ? value : string.Empty);

            // Separators left by empty parts: ", ," or a leading or trailing comma.
            text = Regex.Replace(text, @"(\s*,\s*)+,", ",");
            // Runs of spaces left by removed parts collapse to a single space.
            text = Regex.Replace(text, @"\s{2,}", " ");
            // The final trims remove outer spaces and a leading or trailing comma, so ", Car, red
            // ," gives "Car, red".
            return text.Trim().Trim(',').Trim();
        }

        private static void AddValues(Dictionary<string, string> values, string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return;
            }

            JToken token;
            try
            {
                // Invalid JSON adds nothing, so the rest of the template still fills.
                token = JToken.Parse(json);
            }
            catch (JsonException)
            {
                return;
            }

            // "$..*" walks every descendant. Only leaf values with a property name are kept, so
            // array items are skipped, and a name met again overwrites the earlier value.
            foreach (var property in token.SelectTokens("$..*").OfType<JValue>())
            {
                var name = (property.Parent as JProperty)?.Name;
                if (name != null)
                {
                    values[name] = property.ToString();
                }
            }
        }

        #endregion

        #region Other apps

        /// <summary>
        /// Sends the text (or data, as the app setting says) to another app, with the method,
        /// content type, authentication, headers and body fields of its setting. A failed test
        /// throws; otherwise a failure is only logged.
        /// </summary>
        public void SendToTTSAppProc(SendToOtherAppSetting info, string data, string id, bool isTest)
        {
            try
            {
                // AuthType 2 or higher fetches a bearer token before the request is built; a
                // failed login throws into the catch below.
                var token = info.AuthType >= 2 ? Login(info) : null;
                var fields = new Dictionary<string, object>();
                // With SendText the data is the text. Otherwise it must be a JSON object, and data
                // that is invalid or not an object throws into the catch.
                var values = info.SendText ? new JObject { ["text"] = data } : JObject.Parse(string.IsNullOrWhiteSpace(data) ? "{}" : data);
                if (info.SendText)
                {
                    fields["text"] = data;
                }
                else
                {
                    foreach (var property in values.Properties())
                    {
                        fields[property.Name] = property.Value;
                    }
                }
                // id is always set and replaces any id taken from the data; active body settings
                // below may still replace it.
                fields["id"] = id;
                // A body value "{data}" sends the data itself and "{data.name}" the value of that
                // name in it, at any depth (the text when only text is sent); any other value is
                // sent as it stands.
                foreach (var param in info.Bodys.Where(x => x.IsActive))
                {
                    var placeholder = Regex.Match(param.Value ?? string.Empty, @"^\{data(?:\.(\w+))?\}$");
                    // For example, a value "{data.plate}" with data {"car":{"plate":"12"}} sends
                    // "12"; when no value has that name, null is sent.
                    fields[param.Name] = !placeholder.Success ? param.Value
                        : !placeholder.Groups[1].Success ? (info.SendText ? (object)data : values)
                        : values.SelectTokens("$.." + placeholder.Groups[1].Value).FirstOrDefault();
                }

                // Method is clamped to the range 0 to 3, so values above 3 send PATCH and values
                // below 0 send GET.
                var method = new[] { "GET", "POST", "PUT", "PATCH" }[Math.Max(0, Math.Min(3, (int)info.Method))];
                var url = info.Address;
                if (method == "GET")
                {
                    // For GET every field goes into the query string and no body is written;
                    // object values are sent as their JSON text.
                    url += (url.Contains("?") ? "&" : "?") + string.Join("&", fields.Select(x => HttpUtility.UrlEncode(x.Key) + "=" + HttpUtility.UrlEncode(Convert.ToString(x.Value))));
                }

                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = method;
                request.Timeout = requestTimeOut;
                request.Proxy = info.UseProxy ? HttpController.Proxy : null;
                foreach (var header in info.Headers.Where(x => x.IsActive))
                {
                    request.Headers[header.Name] = header.Value;
                }
                // Basic auth uses Username and Password directly. The bearer header is set only
                // when AuthType is 2 or more and Login returned a token.
                if (info.AuthType == 1)
                {
                    request.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(info.Username + ":" + info.Password));
                }
                else if (token != null)
                {
                    request.Headers[HttpRequestHeader.Authorization] = "Bearer " + token;
                }

                if (method != "GET")
                {
                    // ContentEncoding 1 is ASCII, 2 is Shift_JIS and anything else is UTF-8; the
                    // choice applies to every body type.
                    var encoding = info.ContentEncoding == 1 ? Encoding.ASCII : info.ContentEncoding == 2 ? Encoding.GetEncoding("shift_jis") : Encoding.UTF8;
                    byte[] body;
                    // ContentType 0 is JSON, 1 is multipart form, and any other value is a
                    // url-encoded form.
                    if (info.ContentType == 0)
                    {
                        request.ContentType = "application/json; charset=" + encoding.WebName;
                        body = encoding.GetBytes(JsonConvert.SerializeObject(fields));
                    }
                    else if (info.ContentType == 1)
                    {
                        // A new random boundary for every request makes it unlikely to appear
                        // inside a field value.
                        var boundary = "----" + Guid.NewGuid().ToString("N");
                        request.ContentType = "multipart/form-data; boundary=" + boundary;
                        var builder = new StringBuilder();
                        foreach (var field in fields)
                        {
                            builder.Append("--").Append(boundary).Append("\r\n")
                                .Append("Content-Disposition: form-data; name=\"").Append(field.Key).Append("\"\r\n\r\n")
                                .Append(Convert.ToString(field.Value)).Append("\r\n");
                        }
                        builder.Append("--").Append(boundary).Append("--\r\n");
                        body = encoding.GetBytes(builder.ToString());
                    }
                    else
                    {
                        request.ContentType = "application/x-www-form-urlencoded; charset=" + encoding.WebName;
                        body = encoding.GetBytes(string.Join("&", fields.Select(x => HttpUtility.UrlEncode(x.Key, encoding) + "=" + HttpUtility.UrlEncode(Convert.ToString(x.Value), encoding))));
                    }
                    using (var stream = request.GetRequestStream())
                    {
                        stream.Write(body, 0, body.Length);
                    }
                }

                // The response body is never read. Only the status matters, because GetResponse
                // throws for error statuses.
                using (request.GetResponse())
                {
                }
            }
            catch (Exception ex)
            {
                Global.WriteLog("Send to app " + info.Address + " fail: " + ex.Message);
                // Only a test rethrows to the caller; other sends end with the log line.
                if (isTest)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Gets a bearer token from the login api of the app setting.
        /// </summary>
        private string Login(SendToOtherAppSetting info)
        {
            if (string.IsNullOrWhiteSpace(info.LoginApi))
            {
                // Without a login api, the password itself is used as the bearer token.
                return info.Password;
            }

            // The field names for the credentials come from the setting.
            var body = new Dictionary<string, string> { { info.KeyUserName, info.Username }, { info.KeyPassword, info.Password } };
            var result = HttpController.SendPostRequest(info.LoginApi, body, null, requestTimeOut, info.UseProxy);
            if (result.Result != ObdeNix.Common.Base.RESULT_ENUM.SUCCESS)
            {
                throw new Exception(Convert.ToString(result.Data));
            }

            var answer = JObject.Parse(result.Data.ToString());
            // Token names are tried in order. When none is present the result is null, and no
            // Authorization header is added.
            return (string)(answer["access_token"] ?? answer["accessToken"] ?? answer["token"] ?? answer.SelectToken("data.token"));
        }

        #endregion

        #region Singleton

        private static TTSService _instance;

        /// <summary>
        /// Created on first access and then shared by all callers.
        /// </summary>
        public static TTSService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new TTSService();
                }
                return _instance;
            }
        }

        #endregion
    }
}
