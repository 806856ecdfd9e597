// Stand-in for the exam site server and the exam centre (see README). Its body comes with issue #3.
using System;

namespace NetExamServer
{
    static class Program
    {
        static int Main(string[] args)
        {
            Console.Error.WriteLine("usage: NetExamServer <port> <root folder>");
            return 1;
        }
    }
}
