namespace DropCompress
{
    /// <summary>
    /// Класс, описывающий запись лога при событии или ошибке
    /// </summary>
    public class ErrorRecord
    {
        public int TypeMessage { get; set; }
        public string? DateTime { get; set; }
        public string? ErrorKeyword { get; set; }
        public string? ShortText { get; set; }
        public string? InFilePath { get; set; }
        public string? JobName { get; set; }
        public int Id { get; set; }
        public string? Profile { get; set; }
        public string? ErrorMessage { get; set; }
        public string? Action { get; set; }
        public string? EndFolderPath { get; set; }

        /// <summary>
        /// Полный текст записи лога об ошибке или событии
        /// </summary>
        public string FullDescription => "[" + DateTime + "];#" + Id + ";" + ErrorKeyword + ";" + ShortText + ";" + ErrorMessage + ";" +
                                         Action + ";" + InFilePath + ";" + EndFolderPath + ";" + JobName + ";" + Profile + ";";
    }
}
