/*
 * Tests case-insensitively whether a file's extension ends with any of the given strings, so "txt"
 * matches ".txt". An empty list gives false.
 */
using System;
using System.IO;

namespace RBD.Client.Extensions
{
   public static class FileInfoExtensions
   {
       public static bool IsExtensions(this FileInfo file, params string[] extensions)
       {
           foreach (var item in extensions)
               if (file.Extension.ToLower().EndsWith(item.ToLower()))
                   return true;
           return false;
       }
   }
}
