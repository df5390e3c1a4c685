// Stand-in for the game engine's custom waits: CustomYieldInstruction, WaitForSecondsRealtime, and
// WWW, a download a coroutine can wait on.
using System;
using System.Collections;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    // A coroutine that yields one waits while keepWaiting is true.
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly double until;

        public WaitForSecondsRealtime(float time)
        {
            until = Time.exactRealtime + time;
        }

        public override bool keepWaiting { get { return Time.exactRealtime < until; } }
    }

    public class WWW : CustomYieldInstruction
    {
        static readonly HttpClient http = new HttpClient();
        readonly Task<byte[]> download;

        public WWW(string url)
        {
            download = http.GetByteArrayAsync(url);
        }

        public override bool keepWaiting { get { return !download.IsCompleted; } }

        // The downloaded bytes; none when the download failed.
        public Texture2D texture { get { return new Texture2D(download.IsCompletedSuccessfully ? download.Result : new byte[0]); } }
    }
}
