// Replacement for BestHTTP: requests over one HttpClient; the finished callback runs on the main thread in a later frame.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace BestHTTP
{
    public enum HTTPMethods
    {
        Get,
        Post
    }

    public enum HTTPRequestStates
    {
        Initial,
        Processing,
        Finished,
        Error,
        Aborted,
        ConnectionTimedOut,
        TimedOut
    }

    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

    public class HTTPResponse
    {
        internal HTTPResponse(int statusCode, byte[] data)
        {
            StatusCode = statusCode;
            Data = data;
        }

        public int StatusCode { get; private set; }

        public byte[] Data { get; private set; }

        public bool IsSuccess
        {
            get { return StatusCode >= 200 && StatusCode < 300; }
        }

        public string DataAsText
        {
            get { return Encoding.UTF8.GetString(Data); }
        }
    }

    public class HTTPRequest
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        private static readonly ConcurrentQueue<HTTPRequest> finished = new ConcurrentQueue<HTTPRequest>();
        private static int pending;
        private static int generation;
        private readonly OnRequestFinishedDelegate callback;
        private readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
        private HTTPResponse response;

        public HTTPRequest(Uri uri, OnRequestFinishedDelegate callback) : this(uri, HTTPMethods.Get, callback)
        {
        }

        public HTTPRequest(Uri uri, HTTPMethods methodType, OnRequestFinishedDelegate callback)
        {
            Uri = uri;
            MethodType = methodType;
            this.callback = callback;
        }

        public static int Pending
        {
            get { return Volatile.Read(ref pending); }
        }

        public Uri Uri { get; private set; }

        public HTTPMethods MethodType { get; private set; }

        public HTTPRequestStates State { get; private set; }

        public byte[] RawData { get; set; }

        public void AddHeader(string name, string value)
        {
            headers.Add(new KeyValuePair<string, string>(name, value));
        }

        public HTTPRequest Send()
        {
            PluginLoop.Ensure();
            State = HTTPRequestStates.Processing;
            Interlocked.Increment(ref pending);
            int sentIn = generation;
            Task.Run(async () =>
            {
                var message = new HttpRequestMessage(MethodType == HTTPMethods.Post ? HttpMethod.Post : HttpMethod.Get, Uri);
                string contentType = "application/json";
                foreach (var header in headers)
                {
                    if (header.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
                    {
                        contentType = header.Value;
                    }
                    else
                    {
                        message.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                }
                if (MethodType == HTTPMethods.Post)
                {
                    message.Content = new ByteArrayContent(RawData ?? new byte[0]);
                    message.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                }
                try
                {
                    using (var answer = await client.SendAsync(message))
                    {
                        response = new HTTPResponse((int)answer.StatusCode, await answer.Content.ReadAsByteArrayAsync());
                        State = HTTPRequestStates.Finished;
                    }
                }
                catch (OperationCanceledException)
                {
                    State = HTTPRequestStates.TimedOut;
                }
                catch (Exception)
                {
                    State = HTTPRequestStates.Error;
                }
                if (sentIn == Volatile.Read(ref generation))
                {
                    finished.Enqueue(this);
                }
                else
                {
                    Interlocked.Decrement(ref pending);
                }
            });
            return this;
        }

        internal static void Drain()
        {
            HTTPRequest request;
            while (finished.TryDequeue(out request))
            {
                Interlocked.Decrement(ref pending);
                request.callback(request, request.response);
            }
        }

        internal static void Drop()
        {
            Interlocked.Increment(ref generation);
            HTTPRequest request;
            while (finished.TryDequeue(out request))
            {
                Interlocked.Decrement(ref pending);
            }
        }
    }
}
