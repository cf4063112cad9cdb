/*
 * Wraps one file path for name parsing, whole-file and single-line reads, writes, deletion and EFS
 * encryption through FileInfo. Each call opens and closes the file itself, so no handle is kept
 * between calls, and a static Delete works on any path.
 */
using System.IO;

namespace Obretix
{
    public class WtFile
    {
        #region Свойства

        private string fullFileName;


        public string FileName
        {
            get
            {
                // Splits on the last forward or back slash; with neither, the whole string is the
                // name.
                return fullFileName.Substring(
                    fullFileName.LastIndexOfAny(new[] { '/', '\\' }) + 1);
            }
        }


        public string FullFileName
        {
            get
            {
                return fullFileName;
            }

            set
            {
                fullFileName = value;
            }
        }

        public bool IsExists
        {
            get
            {
                return File.Exists(fullFileName);
            }
        }


        public string FileNameWithoutExtension
        {
            get
            {
                // A name without a dot is returned whole.
                int dot = FileName.LastIndexOf(".");
                // Example: archive.tar.gz gives archive.tar, because only the last extension is
                // removed.
                return dot < 0 ? FileName : FileName.Substring(0, dot);

            }
        }

        #endregion

        #region Конструкторы

        public WtFile(string fullFileName)
        {
            this.fullFileName = fullFileName;

        }
        #endregion
                

        #region Методы

        /// <summary>
        /// Перезаписать файл
        /// </summary>
        /// <param name="text">Выводимый текст</param>
        public void Rewrite(string text)
        {
            // Creates the file or truncates it, then writes the text followed by a newline.
            using (StreamWriter log = new StreamWriter(fullFileName))
            {
                log.WriteLine(text);
                log.Close();
            }
        }


        /// <summary>
        /// Дополнить файл
        /// </summary>
        /// <param name="text">Добавляемый текст</param>
        public void Append(string text)
        {
            //Создание экземпляра объекта класса FileInfo
            FileInfo info = new FileInfo(fullFileName);

            //Создание экземпляра потока для записи
            StreamWriter log = info.AppendText();

            //Добавление записи в файл 
            log.WriteLine(text);

            //Закрытие потока
            log.Close();
        }

        /// <summary>
        /// Чтение фала
        /// </summary>
        public string ReadText()
        {
            // Joins lines with \n, so CRLF line ends become LF, and a trailing \n is always added
            // after the last line.
            using (StreamReader sr = new StreamReader(fullFileName))
            {
                string text = string.Empty;
                while (!sr.EndOfStream)
                {
                    text += sr.ReadLine() + "\n";
                }

                return text;
            }
        }


        /// <summary>
        /// Чтение определенной строки файла 
        /// </summary>
        public string ReadLine(int lineNumber)
        {
            // lineNumber counts from 1, and the whole file is read even after a match. A number
            // below 1 or past the last line returns an empty string. For a file with the lines
            // true and false, ReadLine(2) returns false.
            using (StreamReader sr = new StreamReader(fullFileName))
            {
                string text = string.Empty;
                int n = 1;

                while (!sr.EndOfStream)
                {
                    if (n == lineNumber)
                    {
                        text += sr.ReadLine();
                    }
                    else
                    {
                        sr.ReadLine();
                    }
                    n++;
                }

                return text;
            }
        }


        /// <summary>
        /// Удалить файл
        /// </summary>
        public static void Delete(string fileName)
        {
            //Убираем атрибут Только для чтения (иначе исключение)
            File.SetAttributes(fileName, FileAttributes.Normal);
            File.Delete(fileName);
        }

        /// <summary>
        /// Удалить файл
        /// </summary>
        public void Delete()
        {
            //Создание экземпляра объекта класса FileInfo
            FileInfo info = new FileInfo(fullFileName);
            // FileInfo.Delete does not throw for a missing file, unlike the static Delete, whose
            // SetAttributes call needs the file to exist.
            info.Delete();
        }

        /// <summary>
        /// Шифровать файл
        /// </summary>
        public void Encrypt()
        {
            FileInfo info = new FileInfo(fullFileName);
            // Uses NTFS EFS for the current user; on file systems without EFS support the call
            // throws.
            info.Encrypt();
        }


        /// <summary>
        /// Расшифровать файл
        /// </summary>
        public void Decrypt()
        {
            FileInfo info = new FileInfo(fullFileName);
            info.Decrypt();
        }



        #endregion
    }


}
