/*
 * Derives from NET.HttpText without adding members; the constructor only runs the base one.
 */
using System.Xml.Serialization;
using System.Net.Sockets;
using System.Data.SqlClient;
using System.Data.OleDb;
using telraRen.Uma;

namespace telraRen.Cur.MOD
{
    public class Net_TextEx : NET.HttpText
    {
        public Net_TextEx()
        {

        }
    }


}
