// Stand-in for the e-filing client library: configuration (Main.config) and code-list download.
using System;
using System.IO;
using Lorbenia.Cep.Ekr.Interface.Config;
using Lorbenia.Cep.Ekr.Interface.Utils;

namespace Lorbenia.Cep.Ekr.Interface.Admin
{
    public class Admin
    {
        public string ErrorMessage { get; private set; }

        /// <summary>The settings last loaded; shared by every instance, saved by ConfigSave.</summary>
        public ConfigParameters ConfigParameters => ConfigStore.Current;

        public bool ConfigLoad() => Run(ConfigStore.Load);

        public bool ConfigSave() => Run(ConfigStore.Save);

        /// <summary>Replaces Main.config by the given file when it is a valid config; ConfigLoad then applies it.</summary>
        public bool ConfigImport(string configFilePath) => Run(() =>
        {
            ConfigStore.Read(configFilePath);
            File.WriteAllText(ConfigStore.ConfigPath, File.ReadAllText(configFilePath));
        });

        public string ConfigExport()
        {
            string text = null;
            Run(() => text = File.Exists(ConfigStore.ConfigPath) ? File.ReadAllText(ConfigStore.ConfigPath) : ConfigStore.Serialize(ConfigParameters));
            return text;
        }

        public string DialsGetPath() => Server.DialsPath("DialsEkr.xml");
        public string DialsEKR2GetPath() => Server.DialsPath("DialsEkr2.xml");
        public string DialsECommerceGetPath() => Server.DialsPath("DialsECommerce.xml");

        public bool DialsGet() => Run(() =>
        {
            Server.CheckSignedIn(Channel.Ekr);
            Server.DownloadDials("TypPodania", DialsGetPath());
            Communication.Communication.DsDialsEkr = null;
        });

        public bool DialsEKR2Get() => Run(() =>
        {
            Server.CheckSignedIn(Channel.Ekr2);
            Server.DownloadDials("TypPodaniaEkr2", DialsEKR2GetPath());
            Communication.Communication.DsDialsEkr2 = null;
        });

        public bool DialsECommerceGet() => Run(() =>
        {
            Server.CheckSignedIn(Channel.ECommerce);
            Server.DownloadDials("TypPodaniaEkr2", DialsECommerceGetPath());
            Communication.Communication.DsDialsECommerce = null;
        });

        /// <summary>The server's code lists (all tables) as DataSet XML with schema.</summary>
        public string DialsGetData()
        {
            string text = null;
            Run(() => text = File.ReadAllText(Server.CodeListsPath));
            return text;
        }

        bool Run(Action action)
        {
            ErrorMessage = null;
            try
            {
                action();
                return true;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                return false;
            }
        }
    }
}
