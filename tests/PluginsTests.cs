/*
 * Tests plugin loading by copying plugin assemblies into a new folder, building a directory
 * catalog over it and composing this object so MEF fills the imported collection. Each test calls
 * Compose first, and the returned catalog lets a test copy in another assembly and call Refresh to
 * recompose.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using WpfApplicationMEFI;
using Xunit;

namespace HelloWorldMEF.Tests
{
    /// <summary>
    /// Joins the plugins as MainWindow does: a DirectoryCatalog over a Plugins folder, a container
    /// on it, ComposeParts on the importing object, and catalog.Refresh() for the add button.
    /// </summary>
    public class PluginsTests
    {
        /// <summary>
        /// The refresh test relies on MEF refilling this same instance, so a CollectionChanged
        /// handler added after composition still fires. xUnit creates a new class instance per
        /// test, so the collection starts empty each time.
        /// </summary>
        [ImportMany(typeof(HelloWorldContract), AllowRecomposition=true)]
        private ObservableCollection<HelloWorldContract> pluginsHello = new ObservableCollection<HelloWorldContract>();

        private DirectoryCatalog Compose(params string[] plugins)
        {
            // A GUID-named directory keeps each test's plugins apart.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "Plugins");
            Directory.CreateDirectory(folder);
            foreach (string plugin in plugins)
            {
                Copy(plugin, folder);
            }
            DirectoryCatalog catalog = new DirectoryCatalog(folder);
            new CompositionContainer(catalog).ComposeParts(this);
            return catalog;
        }

        private static void Copy(string plugin, string folder)
        {
            // The DLL must sit beside the test assembly, and File.Copy throws if it is missing or
            // already in the folder.
            File.Copy(Path.Combine(AppContext.BaseDirectory, plugin + ".dll"), Path.Combine(folder, plugin + ".dll"));
        }

        [Fact]
        public void StartLoadsEveryPluginByName()
        {
            Compose("HelloWorldEuskera", "HelloWorldSpanish", "HelloWorldEnglish");

            // Names are sorted so the check does not depend on catalog order.
            Assert.Equal(new[] { "Plugin English", "Plugin Euskera", "Plugin Spanish" }, pluginsHello.Select(p => p.Name).OrderBy(n => n));
        }

        [Fact]
        public void HelloCountsEachCallToTheSameInstance()
        {
            Compose("HelloWorldEuskera", "HelloWorldSpanish", "HelloWorldEnglish");

            string[] first = pluginsHello.Select(p => p.Hello()).OrderBy(h => h).ToArray();
            string[] second = pluginsHello.Select(p => p.Hello()).OrderBy(h => h).ToArray();

            // A second pass reading 2 shows each plugin stays one instance across calls.
            Assert.Equal(new[] { "Hello:1", "Hola:1", "Kaixo:1" }, first);
            Assert.Equal(new[] { "Hello:2", "Hola:2", "Kaixo:2" }, second);
        }

        [Fact]
        public void RefreshAddsAPluginCopiedInLater()
        {
            DirectoryCatalog catalog = Compose("HelloWorldEuskera");
            bool changed = false;
            pluginsHello.CollectionChanged += (sender, e) => changed = true;

            Copy("HelloWorldSpanish", catalog.FullPath);
            // Refresh rescans the folder, and recomposition adds the Spanish plugin.
            catalog.Refresh();

            Assert.True(changed);
            Assert.Equal(new[] { "Plugin Euskera", "Plugin Spanish" }, pluginsHello.Select(p => p.Name).OrderBy(n => n));
        }

        [Fact]
        public void EmptyFolderComposesToNoPlugins()
        {
            // With no arguments the folder stays empty.
            Compose();

            Assert.Empty(pluginsHello);
        }
    }
}
