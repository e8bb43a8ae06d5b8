using System;
using System.Collections.Generic;
using garvoVo.BaseLogic.garvoVoApiCommands.Replys;
using garvoVo.Logic.Base.garvoVoApiCommands;
using Promises;
using UnityEngine;

namespace _GarvoVoLibs
{
    // Logging wrapper around Debug; keeps the recent lines for bug reports.
    public static class Db
    {
        private const int MaxLines = 200;
        private static readonly Queue<string> recentLines = new Queue<string>();

        public static void Log(string text)
        {
            Keep(text);
            Debug.Log(text);
        }

        public static void LogWarning(string text)
        {
            Keep("Warning: " + text);
            Debug.LogWarning(text);
        }

        public static void LogError(string text)
        {
            Keep("Error: " + text);
            Debug.LogError(text);
        }

        public static void LogException(string text, object exception, UnityEngine.Object context = null)
        {
            LogError(text + " " + exception);
        }

        public static Promise<string> TryUploadLog(Guid gameId, string userText, string gamePrefix, bool automatic)
        {
            var def = new Deferred<string>();
            var command = new UploadLogApiCommand { GameId = gameId, UserText = userText, GamePrefix = gamePrefix, Log = string.Join("\n", recentLines) };
            WebServiceHelper._.ApiCall<EmptyApiReply, UploadLogApiCommand>(command)
                .Done(reply => def.Resolve(userText))
                .Fail(err => def.Reject(err.ClientError));
            return def.Promise();
        }

        private static void Keep(string text)
        {
            recentLines.Enqueue(DateTime.UtcNow.ToString("HH:mm:ss ") + text);
            if (recentLines.Count > MaxLines)
            {
                recentLines.Dequeue();
            }
        }
    }
}
