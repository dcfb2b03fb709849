/*
 * Carries one input file through a staged pipeline. The file is copied into a temp work folder
 * named by the job's Guid and compressed with a chosen profile. The result is then copied to the
 * shared output folder and can be mailed; finally the input and the work folder are deleted. Each
 * ProcessOneStep call advances Status through as many stages as succeed. Most failures return
 * early with Error set and Status unchanged, so a later call retries that stage. Events are
 * collected as ErrorRecord entries, each stamped with the job Id, and the output folder, action
 * and mail flags are read from GeneralSettings at run time.
 */
using DropCompress.Properties;
using PDFCompress;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DropCompress
{
    public class Job : IDisposable
    {
        /// <summary>
        /// Stages in the order ProcessOneStep moves through them: collected, copied, compressed,
        /// finished. stopped is set after a missing profile or a failed compression, and no stage
        /// block runs for it.
        /// </summary>
        internal enum JobStatus
        {
            collected,
            copied,
            compressed,
            mailed,
            finished,
            stopped
        }

        /// <summary>
        /// Written only through AddRecordToLog, which locks this list while adding.
        /// </summary>
        internal List<ErrorRecord> events = new List<ErrorRecord>();

        /// <summary>
        /// One compressor per job. After Compress, its Errors collection feeds both the success
        /// test and the error records.
        /// </summary>
        private PDFCompressor PdfCompressor = new PDFCompressor();

        /// <summary>
        /// The archive path is worked out here, once. It uses the archive template as it expands at
        /// construction time, not when the file is later processed.
        /// </summary>
        internal Job(Form mainForm, int source, string jobName, string inputFolder, bool deleteInFile, string filePath, bool useArchiveFolder, 
                     string pathArchiveFolder, bool keepSubfolderStructureForArchive, string pathToErrorsFolder, int maxAttempts, int waitingTime, 
                     string profile, bool unlock, bool isUserSettings=false, bool useDefaultSettings=false)
        {
            MainForm = mainForm;

            InputFolder = inputFolder;
            DeleteInFile = deleteInFile;
            InFile = filePath;
            CurrentFileName = Path.GetFileName(filePath);
            DateAndTime = File.GetLastWriteTime(filePath);
            UseArchiveFolder = useArchiveFolder;
            PathToErrorsFolder = pathToErrorsFolder;
            Profile = profile;
            IsUserSettings = isUserSettings;
            UseDefaultSettings = useDefaultSettings;
            MaxAttempts = maxAttempts;
            WaitingTime = waitingTime;
            JobName = jobName;
            Unlock = unlock;

            SourceJob = source;
            Action = GeneralSettings.Action;

            if (keepSubfolderStructureForArchive)
            {
                // JobName and Profile are assigned above, so their macros expand here. fullName is
                // left empty, so %ORIGNAME% and %ORIGEXT% become empty strings. checkFileName is
                // off so that the separators in the path survive.
                string outFolder = NewName(template: pathArchiveFolder, checkFileName: false, checkPath: true);
                // Swaps the input-folder prefix for the expanded archive folder and drops the file
                // name. Input C:\In, file C:\In\a\x.pdf and archive D:\Arc give D:\Arc\a.
                PathToArchiveFolder = Path.GetDirectoryName(filePath.Replace(inputFolder, outFolder));
            }
            else
            {
                PathToArchiveFolder = NewName(template: pathArchiveFolder, checkFileName: false, checkPath: true);
            }

            Status = JobStatus.collected;
            // The Guid names the temp work folder and the files inside it, so two jobs for files
            // with the same name do not share temp paths.
            Guid = System.Guid.NewGuid().ToString().Trim('{', '}');
            Working = false;
            Error = "";
        }

        /// <summary>
        /// Добавить событие в список событий
        /// </summary>
        /// <param name="typeMessage">Тип события: 1 - ошибка, 2 - всё хорошо</param>
        /// <param name="errorKeyword">Вводное слово</param>
        /// <param name="shortText">Краткое описание ошибочного действия (строка)</param>
        /// <param name="inFile">Исходный файл (полный путь)</param>
        /// <param name="jobName">Имя задания</param>
        /// <param name="profile">Профиль компрессии</param>
        /// <param name="errorMessage">Полный текст ошибки</param>
        /// <param name="action">Действие</param>
        /// <param name="endFolder">Результирующий файл</param>
        private void AddRecordToLog(int typeMessage, string errorKeyword, string shortText, string inFile, string jobName, string profile, string errorMessage, string action, string endFolder)
        {
            // Each record takes the job's current Id and a timestamp formatted in the current
            // culture at the moment it is logged.
            lock(events)
            {
                ErrorRecord eventRecord = new ErrorRecord
                {
                    TypeMessage = typeMessage,
                    DateTime = System.DateTime.Now.ToString(CultureInfo.CurrentCulture),
                    ErrorKeyword = errorKeyword,
                    ShortText = shortText,
                    InFilePath = inFile,
                    JobName = jobName,
                    Id = Id, 
                    Profile = profile,
                    ErrorMessage = errorMessage, 
                    Action = action,
                    EndFolderPath = endFolder
                };

                events.Add(eventRecord);
            }
        }

        /// <summary>
        /// Новое имя файла по шаблону
        /// </summary>
        /// <param name="fullName">Путь к папке со строкой параметров шаблона слияния</param>
        /// <param name="template">Шаблон</param>
        /// <param name="checkFileName">Выполнить проверку на недопустимые символы для имени выходного файла</param>
        /// <param name="checkPath">Выполнить проверку на недопустимые символы для пути выходного файла</param>
        /// <returns>Новое имя</returns>
        private string NewName(string fullName="", string template="", bool checkFileName=true, bool checkPath=false)
        {
            // Every occurrence of each macro is replaced, in array order, using values taken at
            // call time. For example, the template %JOB_NAME%_%DATE% with job name Scan gives
            // Scan_ followed by the date in yyyy.MM.dd form. %TIME% adds milliseconds, so two
            // expansions in the same second still differ.
            string[] macros = { "%DATE%", "%TIME%", "%ORIGNAME%", "%ORIGEXT%", "%JOB_NAME%", "%PROFILE%" };

            string name = template;
            foreach (string macro in macros)
            {
                switch (macro)
                {
                    case "%DATE%":
                        name = name.Replace(macro, System.DateTime.Now.ToString("yyyy.MM.dd"));
                        break;
                    case "%TIME%":
                        name = name.Replace(macro, System.DateTime.Now.ToString("HH.mm.ss.fff"));
                        break;
                    case "%ORIGNAME%":
                        name = name.Replace(macro, Path.GetFileNameWithoutExtension(fullName));
                        break;
                    case "%ORIGEXT%":
                        name = name.Replace(macro, Path.GetExtension(fullName).Replace(".", ""));
                        break;
                    case "%JOB_NAME%":
                        name = name.Replace(macro, JobName);
                        break;
                    case "%PROFILE%":
                        name = name.Replace(macro, Profile);
                        break;
                }
            }

            // The invalid file-name characters include directory separators and the drive colon,
            // so this check would flatten a path into one name. Callers that expand a folder
            // template turn it off.
            if (checkFileName)
                name = Path.GetInvalidFileNameChars().Aggregate(name, (current, invalidChar) => current.Replace(invalidChar.ToString(), "_"));

            // The path check replaces only the platform's invalid path characters, so separators
            // are kept.
            return !checkPath 
                ? name
                : Path.GetInvalidPathChars().Aggregate(name, (current, invalidChar) => current.Replace(invalidChar.ToString(), "_"));
        }

        #region Свойства, методы, сервисы

        /// <summary>
        /// Статус исполняемого файла
        /// </summary>
        internal string Error { get; set; }

        /// <summary>
        /// Задание выполняется
        /// </summary>
        internal bool Working { get; set; }

        /// <summary>
        /// Статус обработки файла
        /// </summary>
        internal JobStatus Status { get; set; }

        private string Guid { get; set; }

        /// <summary>
        /// The output file once it is copied to the output folder
        /// </summary>
        private string OutFile { get; set; }

        /// <summary>
        /// Профиль сжатия
        /// </summary>
        internal string? Profile { get; set; }

        /// <summary>
        /// Настройки компрессии заданы пользователем
        /// </summary>
        internal bool IsUserSettings { get; set; }

        /// <summary>
        /// Действие с выходным файлом
        /// </summary>
        internal int Action { get; set; }

        private Form MainForm { get; set; }

        /// <summary>
        /// Остановить анимацию состояния задания
        /// </summary>
        internal bool StopAnimation { get; set; }

        internal bool UseDefaultSettings { get; set; }

        /// <summary>
        /// Время начала исполнения задания
        /// </summary>
        internal DateTime allowedStartTime;

        /// <summary>
        /// Имя задания
        /// </summary>
        internal string JobName { get; set; }

        /// <summary>
        /// Уникальный номер задания
        /// </summary>
        internal int Id { get; set; }

        /// <summary>
        /// Место(папка) определения нового задания
        /// </summary>
        internal int SourceJob { get; set; }

        /// <summary>
        /// Каталог входящих файлов
        /// </summary>
        internal string InputFolder { get; set; }

        /// <summary>
        /// Удалить входящий файл после обработки
        /// </summary>
        internal bool DeleteInFile { get; set; }

        /// <summary>
        /// Входящий PDF-файлы
        /// </summary>
        internal string InFile { get; set; }

        /// <summary>
        /// Текущее имя файла
        /// </summary>
        internal string CurrentFileName { get; set; }

        /// <summary>
        /// Дата и время добавления файла в задание
        /// </summary>
        internal DateTime DateAndTime { get; set; }

        /// <summary>
        /// Использовать архив
        /// </summary>
        internal bool UseArchiveFolder { get; set; }

        /// <summary>
        /// Полный путь к папке архива исходных файлов
        /// </summary>
        internal string PathToArchiveFolder { get; set; }

        /// <summary>
        /// Полный путь к папке, куда поместить файлы, обработанные с ошибками
        /// </summary>
        internal string PathToErrorsFolder { get; set; }

        /// <summary>
        /// Максимальное количество попыток выполнения задания
        /// </summary>
        internal int MaxAttempts
        {
            // A value of zero or below reads back as 1, so at least one attempt is always
            // reported.
            get => _maxAttempts > 0 ? _maxAttempts : 1;
            set => _maxAttempts = value;
        }
        private int _maxAttempts;

        /// <summary>
        /// Таймаут между попытками выполнения задания, минут
        /// </summary>
        internal int WaitingTime
        {
            // A value of zero or below reads back as 10 minutes.
            get => _waitingTime > 0 ? _waitingTime : 10;
            set => _waitingTime = value;
        }
        private int _waitingTime;

        /// <summary>
        /// Количество попыток выполнения задания
        /// </summary>
        internal int CountAttempts { get; set; }

        /// <summary>
        /// When false, a successful compression also logs a licence error record, but the job still
        /// goes on to the next stage.
        /// </summary>
        public bool Unlock { get; set; }

        /// <summary>
        /// Включен режим анимирования при ожидании исполнения задания
        /// </summary>
        internal bool AnimationIsStarted { get; set; }

        #endregion Свойства, методы, сервисы

        #region Этапы задания

        /// <summary>
        /// Файл заблокирован другим процессом
        /// </summary>
        /// <param name="filePath">Путь к файлу</param>
        /// <returns>True - файл нельзя открыть на запись</returns>
        private static bool IsLocked(string filePath)
        {
            // Tries to open the file for writing. Any exception, including a missing file or
            // denied access, is reported as locked, so a missing input also ends in the
            // FileIsBlocked branch.
            try
            {
                using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Write))
                {
                    stream.Close();
                    stream.Dispose();
                }

                return false;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Выполнить этап задания
        /// </summary>
        internal void ProcessOneStep()
        {
            // The paths are rebuilt from the Guid on every call, so a retry finds the work copy
            // and the output left by earlier calls. The work copy keeps the input's extension,
            // while the compressed output is always .pdf.
            string fileIn = InFile;
            string folderWork = Path.Combine(Path.GetTempPath(), "GalviVel", Resources.AppName, Guid);
            string fileInWork = Path.Combine(folderWork, Guid + Path.GetExtension(fileIn));
            string fileOut = Path.Combine(folderWork, Guid + ".pdf");

            // Создадим временную рабочую папку
            try
            {
                // If the work folder cannot be created, the call returns before any stage runs,
                // and Status is left as it was.
                if (!Directory.Exists(folderWork))
                    Directory.CreateDirectory(folderWork);
            }
            catch (Exception ex)
            {
                Error = ex.Message;
                return;
            }

            // Копируем в рабочую папку
            if (Status == JobStatus.collected)
            {
                if (File.Exists(fileIn))
                {
                    try
                    {
                        // The read-only flag is cleared first because the write-open in IsLocked
                        // fails on a read-only file, and the input may later be deleted.
                        FileAttributes attributes = File.GetAttributes(fileIn);
                        if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                            File.SetAttributes(fileIn, FileAttributes.Normal);
                    }
                    catch
                    {
                        Error = Resources.FileIsBlocked;
                    }
                }

                // A locked file sets Error but does not return. Status stays collected, so the
                // later stage blocks are skipped on this call.
                if (IsLocked(fileIn))
                {
                    Error = Resources.FileIsBlocked;
                }
                else
                {
                    try
                    {
                        // Overwrites what a failed earlier copy left behind.
                        File.Copy(fileIn, fileInWork, true);
                        AddRecordToLog(2, "EVENT", Resources.eventCopied, InFile, JobName, Profile, "Ok", "", folderWork);
                        // CountAttempts returns to zero each time a stage succeeds, so it counts
                        // only the attempts at the current stage.
                        CountAttempts = 0;
                        Status = JobStatus.copied;
                    }
                    catch (Exception ex)
                    {
                        Error = ex.Message;
                        return;
                    }
                }
            }

            // Компрессия
            if (Status == JobStatus.copied)
            {
                try
                {
                    string elapsedTime = "";
                    string[] profiles = PdfCompressor.GetProfiles();

                    // The two placeholder names skip the existence check and go straight to
                    // LoadProfile. Any other name must be one of the compressor's profiles, or the
                    // job stops.
                    if (Profile != "<default>" && Profile != "<Standard>")
                        if (!profiles.Contains(Profile))
                        {
                            Error = Resources.ProfileNotExist;
                            Status = JobStatus.stopped;
                            return;
                        }

                    PdfCompressor.LoadProfile(Profile);
                    float savedShare = 0;
                    PdfCompressionResult compressionResult = new PdfCompressionResult();
                    PdfCompressor.Producer = PdfCompressor.Application = Resources.AppName + " - www.welsaria.example";
                    System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
                    stopwatch.Start();
                    savedShare = PdfCompressor.Compress(fileInWork, fileOut, compressionResult);
                    stopwatch.Stop();
                    TimeSpan ts = stopwatch.Elapsed;
                    // Whole seconds plus hundredths: 3.456 s elapsed gives "3.45 sec.", because
                    // TotalSeconds is cut by the cast and milliseconds are divided by ten.
                    elapsedTime = String.Format("{0}.{1:00}", (int)ts.TotalSeconds, ts.Milliseconds / 10) + " sec.";

                    // A positive savedShare is a success. A zero savedShare counts as a success
                    // only when neither the compressor nor the result reports an error. A negative
                    // savedShare always stops the job.
                    if (savedShare > 0 || (savedShare == 0 && !IsCompressionNeeded(compressionResult)))
                    {
                        // Лицензия истекла
                        if (!Unlock)
                            AddRecordToLog(1, "ERROR", Resources.LicenseIsInvalid, InFile, JobName, Profile, Resources.LicenseIsInvalid, "", "");

                        AddRecordToLog(2, "EVENT", CompressionResultsLine(savedShare, compressionResult, elapsedTime), InFile, JobName, Profile, "Ok", "", fileIn);

                        Status = JobStatus.compressed;
                        CountAttempts = 0;
                        // With nothing compressed, the work copy becomes the output. The output
                        // stage then copies the original bytes, and the output keeps the input's
                        // extension.
                        if (savedShare == 0 && !IsCompressionNeeded(compressionResult))
                            fileOut = fileInWork;
                    }
                    else
                    {
                        // On this path Error is not set. Compressor messages that contain the
                        // ordinal substring "compressed" are left out of the log.
                        Status = JobStatus.stopped;

                        foreach (string errorMessage in PdfCompressor.Errors)
                        {
                            if (errorMessage.LastIndexOf("compressed", StringComparison.Ordinal) < 0)
                                AddRecordToLog(1, "ERROR", Resources.ErrorCompressing, InFile, JobName, Profile, errorMessage,
                                    Resources.MovedToErrorFolder, PathToErrorsFolder);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Status stays copied, so the next call compresses again from the work copy
                    // already in the temp folder.
                    Error = ex.Message;
                    StopAnimation = true;    // При первой же ошибке остановить анимацию
                    return;
                }
            }

            // Перенести обработанный файл в выходной каталог
            if (Status == JobStatus.compressed)
            {
                // The output name is the input's base name plus the extension of the produced
                // file. A compressed scan.tif becomes scan.pdf, while an input that needed no
                // compression keeps .tif.
                string outFile = Path.Combine(GeneralSettings.OutFolder, Path.GetFileNameWithoutExtension(InFile) + Path.GetExtension(fileOut));

                try
                {
                    // Action 0 picks a free numbered name. Any other value overwrites an existing
                    // file of the same name. A retry after a failed mail reuses the copy made then.
                    if (string.IsNullOrEmpty(OutFile))
                        OutFile = CopyFile(fileOut, outFile, GeneralSettings.Action==0);
                    // From here on, the copy stored in OutFile is used, so a repeated mail always
                    // attaches the file copied the first time.
                    outFile = OutFile;

                    // Отправка файла электронной почтой
                    if (GeneralSettings.SendByEmail && !string.IsNullOrWhiteSpace(outFile))
                    {
                        string mail = Program.GetEMailPath();

                        List<string> files = new List<string>();
                        files.Add(outFile);

                        // The arguments are built for this one output file. If they come back
                        // blank, the mail program is not started, but the mailed event is still
                        // logged.
                        string arguments = DropZone.GetEMailArguments(false, IntPtr.Zero, files);

                        if (arguments.Trim().Length > 0)
                        {
                            Process process = new Process();
                            process.StartInfo.FileName = mail;
                            process.StartInfo.Arguments = arguments;
                            process.Start();
                            // Blocks this step until the mail program exits.
                            process.WaitForExit();
                            process.Dispose();
                        }

                        AddRecordToLog(2, "EVENT", Resources.eventMailed, InFile, JobName, Profile, "Ok", "", "");
                    }
                }
                catch (Exception ex)
                {
                   // Status stays compressed, so the next call repeats the mail.
                   Error = ex.Message;
                    return;
                }

                // Вычистить файлы
                try
                {
                    // If deleting the input throws, Status stays compressed. Because OutFile is
                    // kept, the next call skips the copy but mails again when mailing is on.
                    // Status becomes finished before the work folder is removed, so a failure
                    // there sets Error while the job still counts as finished.
                    if (DeleteInFile)
                    {
                        File.Delete(InFile);
                        AddRecordToLog(2, "EVENT", Resources.eventDeleted, InFile, JobName, Profile, "Ok", "", "");
                    }

                    Status = JobStatus.finished;
                    CountAttempts = 0;

                    // Recursive delete of the whole Guid work folder, which removes both the work
                    // copy and the compressed output.
                    Directory.Delete(Path.GetDirectoryName(fileInWork) ?? string.Empty, true);
                    AddRecordToLog(2, "EVENT", Resources.eventDeleted, fileInWork, JobName, Profile, "Ok", "", "");
                }
                catch (Exception ex)
                {
                    Error = ex.Message;
                }
            }
        }

        /// <summary>
        /// Формируем строку с результатами сжатия
        /// </summary>
        /// <param name="savedShare"></param>
        /// <param name="compressionResult"></param>
        /// <param name="elapsedTime"></param>
        /// <returns></returns>
        private string CompressionResultsLine(float savedShare, PdfCompressionResult compressionResult, string elapsedTime)
        {
            // Stays empty when savedShare is zero and an error was reported.
            string strout = "";

            // Файл сжат
            if (savedShare != 0)
            {
                // savedShare is shown as a percentage to two decimals, so 0.4 appears as 40%.
                strout = Resources.eventCompressed + ". " + Resources.CompressionResults + ": " + Math.Round(savedShare * 100, 2) + "% (" + compressionResult.DataBefore.Size + "->" +
                                 compressionResult.DataAfter.Size + " bytes, " + elapsedTime + ")";

                // The optional extra sections follow the GeneralSettings flags as they are when
                // this line is built.
                if (GeneralSettings.ShowSpaceUsage)
                    strout += ". " + SpaceUsage(compressionResult);

                if (GeneralSettings.ShowDetails)
                    strout += ". " + GetCompressResults(compressionResult);
            }
            else
            {
                // Сжатие не требуется - файл в исходном состоянии
                if (!IsCompressionNeeded(compressionResult))
                    strout = Resources.CompressionResults + ": " + Math.Round(savedShare * 100, 2) + "% (" + Resources.strDocumentDoesNotNeedToBeCompressed + ")";
            }

            return strout;
        }

        private string SpaceUsage(PdfCompressionResult compressionResult)
        {
            // Each part shows the before/after shares, rounded to two decimals, and the
            // before/after byte counts, for example "Images 60/20%  (600/100 bytes). ".
            string strContent = "Content " + Math.Round(compressionResult.DataBefore.ContentPerc, 2) + "/" + Math.Round(compressionResult.DataAfter.ContentPerc, 2) + "%  (" +
                          compressionResult.DataBefore.ContentBytes + "/" + compressionResult.DataAfter.ContentBytes + " bytes). ";
            string strImg = "Images " + Math.Round(compressionResult.DataBefore.ImagesPerc, 2) + "/" + Math.Round(compressionResult.DataAfter.ImagesPerc, 2) + "%  (" +
                         compressionResult.DataBefore.ImagesBytes + "/" + compressionResult.DataAfter.ImagesBytes + " bytes). ";
            string strFonts = "Fonts " + Math.Round(compressionResult.DataBefore.FontsPerc, 2) + "/" + Math.Round(compressionResult.DataAfter.FontsPerc, 2) + "%  (" +
                           compressionResult.DataBefore.FontsBytes + "/" + compressionResult.DataAfter.FontsBytes + " bytes). ";
            string strMeta = "Metadata " + Math.Round(compressionResult.DataBefore.MetadataPerc, 2) + "/" + Math.Round(compressionResult.DataAfter.MetadataPerc, 2) + "%  (" +
                          compressionResult.DataBefore.MetadataBytes + "/" + compressionResult.DataAfter.MetadataBytes + " bytes). ";
            string strOther = "Other data " + Math.Round(compressionResult.DataBefore.OtherDataPerc, 2) + "/" + Math.Round(compressionResult.DataAfter.OtherDataPerc, 2) + "%  (" +
                           compressionResult.DataBefore.OtherDataBytes + "/" + compressionResult.DataAfter.OtherDataBytes + " bytes) (objects, XREF table)";

            return strContent + strImg + strFonts + strMeta + strOther;
        }

        /// <summary>
        /// Необходимо ли сжатие
        /// </summary>
        /// <param name="compressionResult"></param>
        /// <returns></returns>
        private bool IsCompressionNeeded(PdfCompressionResult compressionResult)
        {
            // Despite its name, this returns true when the compressor's Errors or the result's
            // Error reports anything, and false only when both are empty.
            bool compressionIsNeeded = true;

            if (!PdfCompressor.Errors.Any() && string.IsNullOrWhiteSpace(compressionResult.Error))
                compressionIsNeeded = false;

            return compressionIsNeeded;
        }

        private string GetCompressResults(PdfCompressionResult compressionResult)
        {
            // Top-level steps are numbered from 1 and substeps as step.sub. A second step with two
            // substeps gives " 2. text ( 2.1 a  2.2 b ) ". Deeper nesting is not shown.
            int stepCounter = 1;
            string allSteps = "";
            foreach (PdfCompressionStep step in compressionResult.Step.Steps)
            {
                string stepText = step.Description;
                if (step.Steps.Any())
                {
                    string substeps = "";
                    int substepCounter = 1;
                    foreach (PdfCompressionStep substep in step.Steps)
                    {
                        substeps = substeps + " " + stepCounter + "." + substepCounter + " " + substep.Description + " ";
                        substepCounter++;
                    }

                    allSteps = allSteps + " " + stepCounter + ". " + stepText + " (" + substeps + ") ";
                }
                else
                {
                    allSteps = allSteps + " " + stepCounter + ". " + step.Description + " ";
                }

                stepCounter++;
            }

            return allSteps;
        }

        /// <summary>
        /// Копировать файл
        /// </summary>
        /// <param name="inFile">Исходный файл</param>
        /// <param name="outFile">Непосредственно копия файла</param>
        /// <param name="autoNumber">Автоматическая нумерация вида Имя(номер).расширение</param>
        /// <returns></returns>
        private static string CopyFile(string inFile, string outFile, bool autoNumber)
        {
            // Without autoNumber, the copy overwrites an existing file. With it, an existing
            // target leads to trying name(1).ext, name(2).ext and so on until a free name is
            // found, with no upper limit.
            if (autoNumber)
            {
                if (File.Exists(outFile))
                {
                    int counter = 0;
                    while (true)
                    {
                        counter++;
                        string name = Path.Combine(Path.GetDirectoryName(outFile) ?? string.Empty,
                            Path.GetFileNameWithoutExtension(outFile) + "(" + counter + ")" + Path.GetExtension(outFile));
                        if (!File.Exists(Path.Combine(inFile, name)))
                        {
                            outFile = name;
                            break;
                        }
                    }
                }
            }


            // Creates the destination folder on demand, so the output folder need not exist
            // beforehand.
            if (!Directory.Exists(Path.GetDirectoryName(outFile)))
                Directory.CreateDirectory(Path.GetDirectoryName(outFile) ?? string.Empty);

            File.Copy(inFile, outFile, true);

            return outFile;
        }


        #endregion Этапы задания

        #region Работа с задачами

        ////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Освободить объект
        /// </summary>
        public void Dispose()
        {
            // Disposal only requests a garbage collection; no field is cleared or released here.
            GC.Collect();
        }

        #endregion Работа с задачами
    }
}
