/*
 * Serves browser playback: it routes /playback requests, keeps signed-in sessions in memory keyed
 * by random hex tokens, and turns recorded minute files into runs whose init and media segments
 * the page streams. Apart from the page and login, every request resolves its session through
 * FindSession. FindSession also sweeps sessions idle for over 30 minutes and rechecks the account.
 * Catalog, media and account services are looked up from PluginLocator on each call. _lock guards
 * the session map and each session's run map, while each run's own lock serializes building and
 * disposing its media.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ObdeNix.ALPR.WebServer.Controlllers;
using ObdeNix.ALPR.WebServer.Playback.Contracts;
using ObdeNix.ALPR.WebServer.Playback.Domain;
using ObdeNix.ALPR.WebServer.Playback.Plugins;

namespace ObdeNix.ALPR.WebServer.Playback
{
    /// <summary>
    /// Browser playback under /playback: the page, sign-in, the camera and record lists, and the
    /// init and media segments of opened runs. A session is the token that sign-in returns, sent
    /// back in the X-Playback-Session header; every call asks IPlaybackAccounts.StillAllowed
    /// again. Runs are opened per session and closed with it.
    /// </summary>
    internal sealed class PlaybackController
    {
        /// <summary>
        /// Routes are compared lower-cased and without trailing slashes against this prefix, so
        /// /Playback/ also serves the page.
        /// </summary>
        public const string Prefix = "/playback";
        private const string SessionHeader = "X-Playback-Session";
        private const string OriginalQuality = "orig";
        private const string DayFormat = "yyyy-MM-dd";
        private const string TimeFormat = "yyyy-MM-ddTHH:mm:ss";
        /// <summary>
        /// A session unused for this long is removed on the next request from any session.
        /// </summary>
        private static readonly TimeSpan SessionIdle = TimeSpan.FromMinutes(30);

        private static readonly PlaybackController _instance = new PlaybackController();

        private readonly object _lock = new object();
        /// <summary>
        /// Maps token to session; this map and every Session.Runs map are touched only under _lock.
        /// </summary>
        private readonly Dictionary<string, Session> _sessions = new Dictionary<string, Session>();

        private sealed class Session
        {
            public PlaybackAccount Account;
            /// <summary>
            /// UTC time of the last request that found this session, compared against SessionIdle.
            /// </summary>
            public DateTime LastUsed;
            public readonly Dictionary<string, OpenRun> Runs = new Dictionary<string, OpenRun>();
        }

        private sealed class OpenRun
        {
            public IMediaRunHandle Handle;
            public MediaRun Run;
            /// <summary>
            /// Serializes BuildInit, BuildSegment and Dispose on one handle, so a run closed in the
            /// middle of a build waits until that build finishes.
            /// </summary>
            public readonly object Lock = new object();
        }

        public static PlaybackController Instance
        {
            get { return _instance; }
        }

        public void Handle(HttpListenerContext context)
        {
            // Lower-casing makes routes case-insensitive; the query string is not part of
            // AbsolutePath.
            var route = context.Request.Url.AbsolutePath.TrimEnd('/').ToLowerInvariant();
            if (route == Prefix)
            {
                ResponseWriter.Text(context, 200, "text/html; charset=utf-8", PlaybackPage.Html);
                return;
            }

            if (route == Prefix + "/api/login")
            {
                Login(context);
                return;
            }

            // Every route below needs a live session; the header value is used exactly as sent,
            // with no Bearer prefix.
            var session = FindSession(context.Request.Headers[SessionHeader]);
            if (session == null)
            {
                Json(context, 401, new { error = "not_signed_in" });
                return;
            }

            var query = context.Request.QueryString;
            // IntOf, DayOf and TimeOf throw FormatException for missing or malformed query values,
            // which becomes 400. A number too large for int throws OverflowException instead and
            // reaches MyHttpServer's 500 handler, as do all other exceptions.
            try
            {
                switch (route)
                {
                    // The session was already validated above, so EndSession removes it and
                    // disposes its runs.
                    case Prefix + "/api/logout":
                        EndSession(context.Request.Headers[SessionHeader]);
                        Json(context, 200, new { ok = true });
                        break;
                    case Prefix + "/api/cameras":
                        Json(context, 200, Catalog().GetCameras());
                        break;
                    case Prefix + "/api/days":
                        // Days come back as yyyy-MM-dd strings; a missing year fails parsing and
                        // gives 400.
                        Json(context, 200, Catalog().GetDaysWithRecords(IntOf(query["camId"]), IntOf(query["year"]))
                            .Select(d => d.ToString(DayFormat, CultureInfo.InvariantCulture)).ToList());
                        break;
                    case Prefix + "/api/records":
                        Records(context, IntOf(query["camId"]), DayOf(query["date"]));
                        break;
                    case Prefix + "/api/open":
                        Open(context, session, IntOf(query["camId"]), TimeOf(query["from"]), TimeOf(query["to"]));
                        break;
                    case Prefix + "/api/init":
                        // Quality defaults to orig, the untranscoded stream.
                        Media(context, session, query["run"], run => Media().BuildInit(run.Handle, query["quality"] ?? OriginalQuality));
                        break;
                    case Prefix + "/api/segment":
                        Media(context, session, query["run"], run => Media().BuildSegment(run.Handle, IntOf(query["index"]), query["quality"] ?? OriginalQuality));
                        break;
                    case Prefix + "/api/close":
                        CloseRun(session, query["run"]);
                        Json(context, 200, new { ok = true });
                        break;
                    default:
                        Json(context, 404, new { error = "not_found" });
                        break;
                }
            }
            catch (FormatException)
            {
                Json(context, 400, new { error = "bad_request" });
            }
        }

        /// <summary>closes every session and its runs (the server stops).</summary>
        public void CloseAll()
        {
            List<Session> sessions;
            lock (_lock)
            {
                sessions = _sessions.Values.ToList();
                _sessions.Clear();
            }

            foreach (var session in sessions)
            {
                CloseRuns(session);
            }
        }

        private void Login(HttpListenerContext context)
        {
            JObject body;
            try
            {
                // Only malformed JSON gives 400; a missing username or password reaches
                // Authenticate as null.
                body = JObject.Parse(ResponseWriter.ReadBody(context.Request));
            }
            catch (JsonException)
            {
                Json(context, 400, new { error = "bad_request" });
                return;
            }

            var accounts = PluginLocator.Resolve<IPlaybackAccounts>();
            // With no accounts plugin registered, sign-in is always refused.
            var account = accounts == null ? null : accounts.Authenticate(body.Value<string>("username"), body.Value<string>("password"));
            // the same checks as every later call: permission and no built-in password
            if (account == null || !accounts.StillAllowed(account))
            {
                Json(context, 401, new { error = "refused" });
                return;
            }

            var token = NewToken();
            lock (_lock)
            {
                _sessions[token] = new Session { Account = account, LastUsed = DateTime.UtcNow };
            }

            var media = Media();
            // Returns the token the page must send in the session header, the server's UTC offset
            // in minutes, and whether transcoding is available at all.
            Json(context, 200, new
            {
                token = token,
                name = account.Name,
                utcOffsetMinutes = Catalog().ServerUtcOffsetMinutes,
                transcode = media != null && media.SupportsTranscode,
            });
        }

        private void Records(HttpListenerContext context, int cameraId, DateTime day)
        {
            // end is the last second of the day, so a day at midnight gives 23:59:59 of that day,
            // and both queries cover day through end.
            var end = day.AddDays(1).AddSeconds(-1);
            var catalog = Catalog();
            Json(context, 200, new
            {
                records = catalog.GetTimeRecords(cameraId, day, end)
                    .Select(r => new { start = r.Start.ToString(TimeFormat), end = r.End.ToString(TimeFormat) }).ToList(),
                events = catalog.GetEvents(cameraId, day, end)
                    .Select(e => new { start = e.Start.ToString(TimeFormat), end = e.End.ToString(TimeFormat), motion = e.IsMotion }).ToList(),
            });
        }

        /// <summary>
        /// Opens the recorded minute files of one camera between from and to (within the day of
        /// from) as one run: &lt;record folder&gt;\&lt;hour&gt;\vid_&lt;minute&gt;.nit, each starting
        /// at its second of the day.
        /// </summary>
        private void Open(HttpListenerContext context, Session session, int cameraId, DateTime from, DateTime to)
        {
            // Clamps to the last second of from's day, so a run never spans midnight.
            var dayEnd = from.Date.AddDays(1).AddSeconds(-1);
            if (to > dayEnd)
            {
                to = dayEnd;
            }

            // Keyed by second of day, so files come out in time order and a minute covered by two
            // overlapping records is added only once.
            var files = new SortedDictionary<int, MediaRunFile>();
            foreach (var record in Catalog().GetTimeRecords(cameraId, from, to))
            {
                var first = Later(record.Start, from);
                var last = Earlier(record.End, to);
                // Starts at the top of first's minute: with first at 10:15:40 the loop visits
                // 10:15, 10:16 and onward up to last. A record ending at 10:17:00 includes 10:17
                // because the test is minute <= last.
                for (var minute = first.Date.AddHours(first.Hour).AddMinutes(first.Minute); minute <= last; minute = minute.AddMinutes(1))
                {
                    // Hour and minute are not zero-padded, so 10:05 maps to the folder 10 and the
                    // file vid_5.nit; minutes with no file on disk are skipped.
                    var path = Path.Combine(record.RecordPath, minute.Hour.ToString(), "vid_" + minute.Minute + ".nit");
                    // For 10:05 this is 36300, the file's start second within the day.
                    int wallStart = (int)minute.TimeOfDay.TotalSeconds;
                    if (!files.ContainsKey(wallStart) && File.Exists(path))
                    {
                        files[wallStart] = new MediaRunFile { Path = path, WallStartSec = wallStart };
                    }
                }
            }

            // The 404 is given before the media plugin is checked, so a missing plugin is reported
            // only when there is something to play.
            if (files.Count == 0)
            {
                Json(context, 404, new { error = "no_records" });
                return;
            }

            var media = Media();
            if (media == null)
            {
                Json(context, 503, new { error = "no_media" });
                return;
            }

            MediaRun run;
            // OpenRun fills run with codec, size, ticks and segments. From here the session owns
            // the handle, which CloseRun, CloseRuns or session expiry disposes.
            var handle = media.OpenRun(files.Values.ToList(), out run);
            var runId = NewToken();
            lock (_lock)
            {
                session.Runs[runId] = new OpenRun { Handle = handle, Run = run };
            }

            // orig is always offered; other qualities are added only when TranscodeTargets.Resolve
            // accepts them for this run's codec, size and bitrate.
            var qualities = new List<string> { OriginalQuality };
            if (media.SupportsTranscode)
            {
                qualities.AddRange(TranscodeTargets.Names.Where(q => TranscodeTargets.Resolve(q, run.Codec, run.Width, run.Height, run.BitrateBps) != null));
            }

            Json(context, 200, new
            {
                run = runId,
                day = from.Date.ToString(DayFormat),
                codec = run.Codec,
                width = run.Width,
                height = run.Height,
                profile = run.Profile,
                level = run.Level,
                tickRate = run.TickRate,
                totalTicks = run.TotalTicks,
                firstWallSec = run.FirstWallSec,
                truncated = run.Truncated,
                truncateReason = run.TruncateReason,
                segments = (run.Segments ?? new List<MediaSegment>()).Select(s => new { index = s.Index, start = s.StartTicks, duration = s.DurationTicks }).ToList(),
                qualities = qualities,
            });
        }

        /// <summary>
        /// Looks up the run only in this session, so a run id from another session gives 404; build
        /// runs under the run's own lock.
        /// </summary>
        private void Media(HttpListenerContext context, Session session, string runId, Func<OpenRun, byte[]> build)
        {
            OpenRun run;
            lock (_lock)
            {
                // Dictionary lookups throw on a null key, so a null id is replaced with the empty
                // string; generated ids are 48 characters, so it never matches a run.
                session.Runs.TryGetValue(runId ?? string.Empty, out run);
            }

            if (run == null)
            {
                Json(context, 404, new { error = "no_run" });
                return;
            }

            byte[] data;
            try
            {
                // Maps media errors: an unavailable quality to 400, a timeout to 503 with its
                // message, and an out-of-range segment index to 404. Any other exception reaches
                // the server's 500 handler.
                lock (run.Lock)
                {
                    data = build(run);
                }
            }
            catch (InvalidOperationException ex) when (ex.Message == "quality_unavailable")
            {
                Json(context, 400, new { error = ex.Message });
                return;
            }
            catch (TimeoutException ex)
            {
                Json(context, 503, new { error = ex.Message });
                return;
            }
            catch (ArgumentOutOfRangeException)
            {
                Json(context, 404, new { error = "no_segment" });
                return;
            }

            ResponseWriter.Bytes(context, 200, "video/mp4", data);
        }

        /// <summary>the session of the token when its user is still allowed; an ended session is removed.</summary>
        private Session FindSession(string token)
        {
            if (string.IsNullOrEmpty(token))
            {
                return null;
            }

            // The idle sweep runs on every lookup, whatever token is sent; expired sessions' runs
            // are disposed only after the lock is released.
            var expired = new List<Session>();
            Session session;
            lock (_lock)
            {
                var now = DateTime.UtcNow;
                foreach (var pair in _sessions.Where(p => now - p.Value.LastUsed > SessionIdle).ToList())
                {
                    _sessions.Remove(pair.Key);
                    expired.Add(pair.Value);
                }

                if (_sessions.TryGetValue(token, out session))
                {
                    // LastUsed is refreshed before the account check; a session that fails the
                    // check is ended anyway.
                    session.LastUsed = now;
                }
            }

            foreach (var old in expired)
            {
                CloseRuns(old);
            }

            if (session == null)
            {
                return null;
            }

            var accounts = PluginLocator.Resolve<IPlaybackAccounts>();
            // Permission is rechecked on every request, so a revoked user, or a missing accounts
            // plugin, ends the session on the next call.
            if (accounts == null || !accounts.StillAllowed(session.Account))
            {
                EndSession(token);
                return null;
            }

            return session;
        }

        /// <summary>
        /// The session is removed under the lock before its runs are closed, so two concurrent ends
        /// dispose the runs only once.
        /// </summary>
        private void EndSession(string token)
        {
            Session session;
            lock (_lock)
            {
                if (!_sessions.TryGetValue(token, out session))
                {
                    return;
                }

                _sessions.Remove(token);
            }

            CloseRuns(session);
        }

        private void CloseRun(Session session, string runId)
        {
            OpenRun run;
            lock (_lock)
            {
                // A null or unknown run id is ignored, so close always answers ok.
                if (runId == null || !session.Runs.TryGetValue(runId, out run))
                {
                    return;
                }

                session.Runs.Remove(runId);
            }

            // Disposal waits for the run lock, so it never overlaps a segment build in progress.
            lock (run.Lock)
            {
                run.Handle.Dispose();
            }
        }

        private void CloseRuns(Session session)
        {
            List<OpenRun> runs;
            lock (_lock)
            {
                runs = session.Runs.Values.ToList();
                session.Runs.Clear();
            }

            foreach (var run in runs)
            {
                lock (run.Lock)
                {
                    run.Handle.Dispose();
                }
            }
        }

        private static IPlaybackCatalog Catalog()
        {
            // With no catalog plugin this throws InvalidOperationException; nothing here catches
            // it, so it ends as the server's 500 reply.
            var catalog = PluginLocator.Resolve<IPlaybackCatalog>();
            if (catalog == null)
            {
                throw new InvalidOperationException("No playback catalog");
            }

            return catalog;
        }

        private static IPlaybackMedia Media()
        {
            // Unlike Catalog, this returns null when no media plugin is registered.
            return PluginLocator.Resolve<IPlaybackMedia>();
        }

        private static void Json(HttpListenerContext context, int status, object value)
        {
            ResponseWriter.Text(context, status, "application/json; charset=utf-8", JsonConvert.SerializeObject(value));
        }

        private static string NewToken()
        {
            // 24 bytes from a cryptographic generator, written as 48 lower-case hex characters;
            // used for both session tokens and run ids.
            var bytes = new byte[24];
            using (var random = new RNGCryptoServiceProvider())
            {
                random.GetBytes(bytes);
            }

            return string.Concat(bytes.Select(b => b.ToString("x2")));
        }

        private static int IntOf(string text)
        {
            // A null value is parsed as the empty string and so throws FormatException, which
            // Handle turns into 400.
            return int.Parse(text ?? string.Empty, CultureInfo.InvariantCulture);
        }

        private static DateTime DayOf(string text)
        {
            // Only the exact pattern is accepted: a four-digit year, then two-digit month and day,
            // separated by hyphens.
            return DateTime.ParseExact(text ?? string.Empty, DayFormat, CultureInfo.InvariantCulture);
        }

        private static DateTime TimeOf(string text)
        {
            return DateTime.ParseExact(text ?? string.Empty, TimeFormat, CultureInfo.InvariantCulture);
        }

        private static DateTime Later(DateTime a, DateTime b)
        {
            // Later and Earlier clip a record to the requested span before its minutes are listed.
            return a > b ? a : b;
        }

        private static DateTime Earlier(DateTime a, DateTime b)
        {
            return a < b ? a : b;
        }
    }
}
