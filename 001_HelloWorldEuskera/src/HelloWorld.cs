/*
 * Exported through MEF as a HelloWorldContract so a composing host can load it, the class greets
 * with a call count kept per instance.
 */
using System.ComponentModel.Composition;
using WpfApplicationMEFI;

namespace HelloWorldEuskera
{
    [Export(typeof(HelloWorldContract))]
    public class HelloWorld : HelloWorldContract
    {
        int numCall;
        public int NumCall
        {

            get => numCall;
            set => numCall = value;
        }

        public string Name
        {
            get
            {
                return "Plugin Euskera";
            }
        }
        public string Hello()
        {
            // Incrementing before formatting makes the first call return "Kaixo:1".
            NumCall++;
            return "Kaixo:" + NumCall.ToString();
        }
    }
}
