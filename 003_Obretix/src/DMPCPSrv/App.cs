using System.Threading;
using System.Windows;

namespace DMPCPSrv
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Название приложения
        /// </summary>
        const string ApplicationName = "DMPCPSrv";
        /// <summary>
        /// Мьютекс для контроля запуска только одной копии приложения
        /// </summary>
        Mutex mut;

        /// <summary>
        /// Событие при запуске приложения
        /// </summary>
        /// <param name="sender">Источник события</param>
        /// <param name="e">Аргуметы события</param>
        private void Application_Startup(object sender, StartupEventArgs e)
        {

            // Проверка, запущена ли копия программа
            bool createNewMutex;

            // создание мьютекса
            mut = new Mutex(true, ApplicationName, out createNewMutex);


            // Если программа была запущена ранее, выходим из программы
            if (!createNewMutex)
            {
                // A second copy exits here. The mutex field keeps the first copy's mutex
                // referenced, so the name stays owned while that copy runs.
                Shutdown();
            }


        }

    }
}
