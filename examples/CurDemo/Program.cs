/*
 * Example: calls a few of telraRen.Cur's functions on the text and amount given on the command line.
 * mono CurDemo.exe 文本 金额
 */
using System;
using telraRen.Cur;
using telraRen.Cur.HTM;
using telraRen.Cur.STR;

namespace CurDemo
{
    class Program
    {
        static void Main(string[] args)
        {
            string text = args.Length > 0 ? args[0] : "中华人民共和国";
            double money = args.Length > 1 ? Convert.ToDouble(args[1]) : 1005.06;

            Console.WriteLine("文本: " + text);
            Console.WriteLine("MD5: " + PubFun.Enx(text, "MD5"));
            string enc = PubFun.Enc(text, "demo-key");
            Console.WriteLine("加密: " + enc);
            // Dec gets Enc's output and the same key, so this line shows whether the pair gives
            // back the original text.
            Console.WriteLine("解密: " + PubFun.Dec(enc, "demo-key"));
            Console.WriteLine("拼音首字母: " + PubOth.getPYStr(text));
            Console.WriteLine("字节长度: " + PubFun.strLenght(text));
            Console.WriteLine("Base64: " + new Base64().quickEnBase64(text));
            Console.WriteLine("去掉标记: " + new HtmlFiltrate("<p><b>" + text + "</b></p>").getText());
            Console.WriteLine("金额 " + money + ": " + PubOth.getMoneyStr(money));
            // The amount is scaled to hundredths and its sign dropped, then the cast truncates any
            // fraction left, so 12.5 gives 1250.
            Console.WriteLine("36进制: " + new BitConv().LongToText((long)Math.Abs(money * 100)));
        }
    }
}
