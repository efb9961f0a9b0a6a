/*
 * Loads plugins with MEF into a WPF window: a DirectoryCatalog over the "Plugins" folder fills an
 * ImportMany collection of HelloWorldContract parts, and that collection is bound to the language
 * combo box. Choosing an entry shows the matching part's Hello() text. The button rescans the
 * folder, and because recomposition is allowed, new parts reach the collection, whose change
 * handler selects the first entry again.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;

using WpfApplicationMEFI;

namespace WpfHelloWorldMEF
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        #region globales

        /// <summary>
        /// Kept as a field so btnAdd_Click can refresh the same catalog the container was built
        /// from.
        /// </summary>
        private DirectoryCatalog catalog;

        /// <summary>
        /// AllowRecomposition lets the container update this collection when the catalog changes,
        /// such as after Refresh finds a newly copied assembly.
        /// </summary>
        [ImportMany(typeof(HelloWorldContract), AllowRecomposition=true)]
        private ObservableCollection<HelloWorldContract> pluginsHello = new ObservableCollection<HelloWorldContract>();

        #endregion

        public MainWindow()
        {
            InitializeComponent();

            // Composition runs before CreateEvents, so the first fill of pluginsHello happens
            // before CollectionChanged has a handler; MainWindow_Loaded makes the first selection
            // instead.
            InitiateMEF();

            CreateEvents();
        }


        /// <summary>
        /// EVENTOS
        /// </summary>
        #region EVENTOS
            
        private void CreateEvents()
        {
            Loaded += MainWindow_Loaded;
            cbIdioma.SelectionChanged += cbIdioma_SelectionChanged;
            btnAdd.Click += btnAdd_Click;

            pluginsHello.CollectionChanged += pluginsHello_CollectionChanged;
        }
             
        void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            LoadCombo();
            SelectedFirst();
        }

        private void SelectedFirst()
        {
            if (cbIdioma.Items.Count > 0)
            {
                cbIdioma.SelectedIndex = 0;
            }
        }

        private void LoadCombo()
        {
            cbIdioma.DisplayMemberPath = "Name";
            // SelectedValue becomes the plugin's Name string, which cbIdioma_SelectionChanged
            // compares against each plugin.
            cbIdioma.SelectedValuePath = "Name";
            cbIdioma.ItemsSource = pluginsHello;
        }

        void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            catalog.Refresh();
            
        }

        void pluginsHello_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            SelectedFirst();
        }


        void cbIdioma_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This is null when nothing is selected, for example while the collection is empty.
            if (cbIdioma.SelectedValue == null)
            {
                return;
            }

            // Every plugin whose name matches writes the text, so with duplicate names the last
            // match wins.
            foreach (HelloWorldContract hi in pluginsHello)
            {
                if (cbIdioma.SelectedValue.ToString() == hi.Name)
                {
                    tbHello.Text = hi.Hello();
                }
            }
        }
        #endregion

        /// <summary>
        /// MEF
        /// </summary>
        #region MEF
        private void InitiateMEF()
        {
            // directory catalog - location of all the current project plugins. this could change to 
            // any selected folder.
            
            // A missing folder is created empty, as the catalog throws without it; the button can
            // then pick up plugins copied there later.
            System.IO.Directory.CreateDirectory("Plugins");
            catalog = new DirectoryCatalog("Plugins");
            CompositionContainer container = new CompositionContainer(catalog);

            try
            {
                // this is the statement that initiates the export grab.
                container.ComposeParts(this);

                // exports are then populated. 
            }
            catch (CompositionException ex)
            {
                // The error is only reported, and the window goes on opening.
                MessageBox.Show(ex.ToString(), "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        #endregion
    }
}
