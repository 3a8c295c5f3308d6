// Stands in for the NativeGallery device plugin: the phone's gallery is a folder under persistentDataPath.
using System;
using System.IO;
using UnityEngine;

public static class NativeGallery
{
    public delegate void MediaSaveCallback(bool success, string path);

    // Writes the image as PNG into Gallery/<album>, naming it from the format with {0} as the first free number.
    public static void SaveImageToGallery(Texture2D image, string album, string filenameFormatted, MediaSaveCallback callback)
    {
        string path = null;
        bool success;
        try
        {
            string folder = Path.Combine(Application.persistentDataPath, "Gallery", album);
            Directory.CreateDirectory(folder);
            path = Path.Combine(folder, string.Format(filenameFormatted, 1));
            for (int i = 2; filenameFormatted.Contains("{0}") && File.Exists(path); i++)
            {
                path = Path.Combine(folder, string.Format(filenameFormatted, i));
            }
            File.WriteAllBytes(path, image.EncodeToPNG());
            success = true;
        }
        catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
        {
            Debug.LogError("NativeGallery: " + e.Message);
            success = false;
        }
        callback?.Invoke(success, path);
    }
}
