// Stands in for the SocialWorker device plugin (SWorker): the phone's share sheet records each share in shares.txt.
using System;
using System.IO;
using UnityEngine;

namespace SWorker
{
    public enum SocialWorkerResult
    {
        successed,
        error,
    }

    public static class SocialWorker
    {
        public static void CreateChooser(string message, string imagePath, Action<SocialWorkerResult> onResult)
        {
            var result = SocialWorkerResult.error;
            if (!string.IsNullOrEmpty(imagePath) && File.Exists(imagePath))
            {
                string line = string.Join("\t", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), Escape(message), imagePath);
                Directory.CreateDirectory(Application.persistentDataPath);
                File.AppendAllText(Path.Combine(Application.persistentDataPath, "shares.txt"), line + "\n");
                result = SocialWorkerResult.successed;
            }
            onResult?.Invoke(result);
        }

        private static string Escape(string text)
        {
            return (text ?? string.Empty).Replace("\r", "\\r").Replace("\n", "\\n").Replace("\t", "\\t");
        }
    }
}
