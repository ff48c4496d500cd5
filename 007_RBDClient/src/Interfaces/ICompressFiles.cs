namespace RBD.Client.Interfaces
{
    /// <summary>
    /// Архивы zip
    /// </summary>
    public interface ICompressFiles
    {
        /// <summary>
        /// Упаковать файлы в архив folderPath\fileName; упакованные файлы удаляются, кроме keepFiles.
        /// </summary>
        void Compress(string[] files, string folderPath, string fileName, params string[] keepFiles);

        /// <summary>
        /// Распаковать архив в папку; false, если архив не прочитан.
        /// </summary>
        bool UnZipFiles(string zipFileName, string folderPath);
    }
}
