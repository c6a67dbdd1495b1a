/*
 * Holds the single-page browser client served at /playback as one HTML string. Its script keeps
 * the session token and current run id in page variables, sends the token in X-Playback-Session on
 * every call, and drops back to the sign-in form on any 401. After sign-in it loads cameras, then
 * the days for the chosen year, then the records of the chosen day. Clicking a record closes the
 * previous run, opens a new one and streams it through Media Source Extensions: first the init
 * segment, then each media segment in order.
 */
namespace ObdeNix.ALPR.WebServer.Playback
{
    /// <summary>
    /// The plain browser page of /playback: sign in, pick a camera, a day and a recorded span,
    /// and play it through Media Source Extensions from the init and media segments.
    /// </summary>
    internal static class PlaybackPage
    {
        /// <summary>
        /// Streaming is strictly sequential: the next fetch starts only after the previous append
        /// raises updateend, and i = -1 stands for the init segment. After the last segment,
        /// endOfStream is called. The quality menu is refilled from the open reply, so the quality
        /// read at sourceopen is normally the first one, orig. The AVC codec string writes profile
        /// and level as two hex digits each, so profile 100 and level 40 give avc1.640028. Record
        /// times are shown from character 11 on, which is the time part, and an event counts toward
        /// a record only when it lies wholly inside it.
        /// </summary>
        public const string Html = @"<!DOCTYPE html>
<html><head><meta charset=""utf-8""><title>Playback</title>
<style>body{font-family:sans-serif;margin:16px}section{margin:8px 0}li{cursor:pointer}video{max-width:100%;background:#000}</style>
</head><body>
<h1>Playback</h1>
<section id=""login"">
 <input id=""user"" placeholder=""User name""> <input id=""pass"" type=""password"" placeholder=""Password"">
 <button onclick=""signIn()"">Sign in</button> <span id=""loginMsg""></span>
</section>
<section id=""main"" style=""display:none"">
 <span id=""who""></span> <button onclick=""signOut()"">Sign out</button>
 <p>Camera <select id=""cam"" onchange=""loadDays()""></select>
 Year <input id=""year"" type=""number"" style=""width:6em"" onchange=""loadDays()"">
 Day <select id=""day"" onchange=""loadRecords()""></select>
 Quality <select id=""quality""><option>orig</option></select></p>
 <ul id=""records""></ul>
 <p id=""status""></p>
 <video id=""video"" controls></video>
</section>
<script>
var token = null, run = null;
function $(id) { return document.getElementById(id); }
function call(path, method) {
  return fetch('/playback/api/' + path, { method: method || 'GET', headers: { 'X-Playback-Session': token } })
    .then(function (r) { if (r.status == 401) { showLogin('Session ended'); throw new Error('signed out'); } return r; });
}
function json(path, method) { return call(path, method).then(function (r) { return r.json(); }); }
function showLogin(msg) { token = null; $('main').style.display = 'none'; $('login').style.display = ''; $('loginMsg').textContent = msg || ''; }
function signIn() {
  fetch('/playback/api/login', { method: 'POST', body: JSON.stringify({ username: $('user').value, password: $('pass').value }) })
    .then(function (r) { return r.json().then(function (b) { return { ok: r.ok, body: b }; }); })
    .then(function (r) {
      if (!r.ok) { $('loginMsg').textContent = 'Sign-in refused'; return; }
      token = r.body.token; $('who').textContent = r.body.name;
      $('login').style.display = 'none'; $('main').style.display = '';
      $('year').value = new Date().getFullYear();
      json('cameras').then(function (cams) {
        $('cam').innerHTML = cams.map(function (c) { return '<option value=""' + c.Id + '"">' + esc(c.Name) + (c.Group ? ' (' + esc(c.Group) + ')' : '') + '</option>'; }).join('');
        loadDays();
      });
    });
}
function signOut() { call('logout', 'POST').then(function () { showLogin(); }); }
function esc(t) { var d = document.createElement('div'); d.textContent = t || ''; return d.innerHTML; }
function loadDays() {
  json('days?camId=' + $('cam').value + '&year=' + $('year').value).then(function (days) {
    $('day').innerHTML = days.map(function (d) { return '<option>' + d + '</option>'; }).join('');
    loadRecords();
  });
}
function loadRecords() {
  $('records').innerHTML = '';
  if (!$('day').value) return;
  json('records?camId=' + $('cam').value + '&date=' + $('day').value).then(function (r) {
    r.records.forEach(function (rec) {
      var li = document.createElement('li');
      var events = r.events.filter(function (e) { return e.start >= rec.start && e.end <= rec.end; }).length;
      li.textContent = rec.start.substr(11) + ' - ' + rec.end.substr(11) + (events ? ' (' + events + ' events)' : '');
      li.onclick = function () { play(rec.start, rec.end); };
      $('records').appendChild(li);
    });
  });
}
function hex(n) { return ('0' + (n & 255).toString(16)).slice(-2); }
function mime(info) {
  if (/hevc|h265/i.test(info.codec)) return 'video/mp4; codecs=""hvc1.1.6.L' + info.level + '.B0""';
  return 'video/mp4; codecs=""avc1.' + hex(info.profile) + '00' + hex(info.level) + '""';
}
function play(from, to) {
  if (run) call('close?run=' + run, 'POST');
  json('open?camId=' + $('cam').value + '&from=' + from + '&to=' + to, 'POST').then(function (info) {
    if (!info.run) { $('status').textContent = 'Nothing to play'; return; }
    run = info.run;
    $('quality').innerHTML = info.qualities.map(function (q) { return '<option>' + q + '</option>'; }).join('');
    $('status').textContent = info.segments.length + ' segments' + (info.truncated ? ', cut short: ' + info.truncateReason : '');
    var source = new MediaSource();
    $('video').src = URL.createObjectURL(source);
    source.addEventListener('sourceopen', function () {
      var buffer = source.addSourceBuffer(mime(info));
      var quality = $('quality').value, i = -1;
      function next() {
        var path = i < 0 ? 'init?run=' + run + '&quality=' + quality
                         : 'segment?run=' + run + '&index=' + info.segments[i].index + '&quality=' + quality;
        call(path).then(function (r) { return r.arrayBuffer(); }).then(function (data) {
          buffer.appendBuffer(data);
          buffer.addEventListener('updateend', function once() {
            buffer.removeEventListener('updateend', once);
            i++;
            if (i < info.segments.length) next(); else source.endOfStream();
          });
        });
      }
      next();
      $('video').play();
    });
  });
}
</script>
</body></html>";
    }
}
