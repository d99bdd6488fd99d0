/*
 * Prints a fixed message to the console when SampleMethod is called.
 */
using System;

namespace SampleNamespace
{
    public static class SampleClass
    {
        public static void SampleMethod()
        {
            Console.WriteLine("SampleMethod inside SampleNamespace");
        }
    }
    
}
