namespace DropCompress
{
    public static class ProcessId
    {
        private static int _id = 1;

        /// <summary>
        /// Присвоение уникального идентификатора заданию
        /// </summary>
        public static int Id
        {
            get => _id++;
            set => _id = value;
        }
    }
}
