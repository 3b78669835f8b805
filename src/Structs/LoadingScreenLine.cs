/*
 * Loading-screen entry: a message text and a float wait amount.
 */
namespace Structs
{
    public struct LoadingScreenLine
    {
        public string Message;
        public float Wait;
    }
}
