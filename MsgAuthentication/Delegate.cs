/*
 * Delegate signatures for passing a status text with a table, or a progress message.
 */
using System.Data;

namespace MsgAuthentication
{
    public delegate void SetDvgInfo(string text, DataTable dt);
    public delegate void SetProcessInfo(string strInfo);
}
