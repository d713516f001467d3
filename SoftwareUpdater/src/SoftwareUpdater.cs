using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace SoftwareUpdater
{
    /// <summary>
    /// Перевірка оновлень програми.
    /// Місце оновлення (location) — тека (шлях) або адреса http(s)/file, у якій лежать маніфест
    /// "update.txt" та інсталятор. Маніфест — рядки "ключ=значення" у UTF-8:
    /// <code>
    /// version=1.2.0.0
    /// installer=CRMClient2Setup.exe
    /// </code>
    /// version — версія програми в інсталяторі (порівнюється з версією запущеної збірки),
    /// installer — ім'я файлу інсталятора поруч із маніфестом (або повна адреса).
    /// </summary>
    public class SoftwareUpdater
    {
        internal const string ManifestFileName = "update.txt";
        private const string Caption = "Оновлення програми";

        /// <summary>
        /// Знайдене оновлення: версія та адреса інсталятора
        /// </summary>
        internal class UpdateInfo
        {
            public Version Version;
            public Uri Installer;
        }

        /// <summary>
        /// Перевіряє місця оновлення по черзі; першу версію, новішу за запущену, пропонує
        /// завантажити та встановити. Помилки читання передаються тому, хто викликав.
        /// </summary>
        public static void CheckForUpdates(string[] locations, IWin32Window owner, bool showNoUpdatesMessage)
        {
            Version current = Assembly.GetEntryAssembly().GetName().Version;
            UpdateInfo update = FindUpdate(locations, current);
            if (update == null)
            {
                if (showNoUpdatesMessage)
                    MessageBox.Show(owner, string.Format("Оновлень немає: встановлено останню версію програми ({0}).", current),
                        Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (MessageBox.Show(owner, string.Format("Доступна нова версія програми {0} (встановлено {1}).\r\nЗавантажити та встановити її зараз?", update.Version, current),
                    Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            string installerPath = Path.Combine(Path.GetTempPath(), Path.GetFileName(update.Installer.LocalPath));
            using (var client = new WebClient())
                client.DownloadFile(update.Installer, installerPath);
            Process.Start(installerPath);

            MessageBox.Show(owner, string.Format("Інсталятор версії {0} завантажено до файлу {1} і запущено. Після встановлення перезапустіть програму.", update.Version, installerPath),
                Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Читає маніфести місць оновлення по черзі й повертає перше оновлення з версією, новішою
        /// за <paramref name="current"/>, або null, якщо такого немає.
        /// </summary>
        internal static UpdateInfo FindUpdate(string[] locations, Version current)
        {
            foreach (string location in locations)
            {
                Uri baseUri = ToDirectoryUri(location);
                UpdateInfo update = ReadManifest(baseUri);
                if (update.Version > current)
                    return update;
            }
            return null;
        }

        /// <summary>
        /// Адреса теки оновлення: адреса http(s)/file як є, шлях до теки — як file-адреса;
        /// кінцевий "/" потрібен, щоб імена файлів додавались до теки, а не замінювали її.
        /// </summary>
        private static Uri ToDirectoryUri(string location)
        {
            Uri uri;
            if (!Uri.TryCreate(location, UriKind.Absolute, out uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps && uri.Scheme != Uri.UriSchemeFile))
                uri = new Uri(Path.GetFullPath(location));
            string text = uri.AbsoluteUri;
            return text.EndsWith("/") ? uri : new Uri(text + "/");
        }

        private static UpdateInfo ReadManifest(Uri baseUri)
        {
            string manifest;
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
                manifest = client.DownloadString(new Uri(baseUri, ManifestFileName));

            var update = new UpdateInfo();
            foreach (string line in manifest.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = line.IndexOf('=');
                if (eq < 0) continue;
                string key = line.Substring(0, eq).Trim();
                string value = line.Substring(eq + 1).Trim();
                if (key == "version")
                    update.Version = Version.Parse(value);
                else if (key == "installer")
                    update.Installer = new Uri(baseUri, value);
            }
            if (update.Version == null || update.Installer == null)
                throw new InvalidDataException(string.Format("Маніфест оновлення {0} не містить рядків version= та installer=.", new Uri(baseUri, ManifestFileName)));
            return update;
        }
    }
}
