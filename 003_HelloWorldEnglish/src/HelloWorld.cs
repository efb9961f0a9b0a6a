/*
 * Supplies an English greeting plugin to MEF as a HelloWorldContract, whose Hello reply carries a
 * per-instance count of calls so far.
 */
using System.ComponentModel.Composition;
using WpfApplicationMEFI;

namespace HelloWorldEnglish
{
   [Export(typeof(HelloWorldContract))]
    public class HelloWorld : HelloWorldContract
    {
        public string  Name
        {
            get
            {

                return ("Plugin English");
            }

        }

        public string Hello()
        {
            // The count is incremented before formatting, so the first call returns "Hello:1", the
            // second "Hello:2".
            NumCall +=1;
            return ("Hello:" + NumCall.ToString());
        }
        int numCall;
        public int NumCall { get => numCall; set => numCall = value; }
    }
}
