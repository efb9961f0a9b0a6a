/*
 * Exported through MEF under the HelloWorldContract type, so a host can discover it; each Hello
 * call increments the instance's counter and returns a Spanish greeting with it.
 */
using WpfApplicationMEFI;
using System.ComponentModel.Composition;

namespace HelloWorldSpanish
{
    [Export(typeof(HelloWorldContract))]
    public class HolaMundo : HelloWorldContract
    {
        private int numCall;
        public string Name
        {
            get
            {
                return "Plugin Spanish";
            }
        }
        public string Hello()
        {
            // Incremented before formatting, so the first call returns "Hola:1".
            NumCall++;
            return ("Hola:" + NumCall.ToString());
        }

        public int NumCall { get => numCall; set => numCall = value; }
    }
}
