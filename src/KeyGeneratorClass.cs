using System;

namespace FLVConverter
{
    public class KeyGeneratorClass
    {
        const string Characters = "abcdefghijklmnopqrstuvwxyz0123456789";

        // One generator serves every call, so keys made one after another in the same tick differ.
        Random random = new Random();

        public string Generate(int length)
        {
            char[] key = new char[length];

            for (int i = 0; i < length; i++)
            {
                key[i] = Characters[random.Next(Characters.Length)];
            }

            return new string(key);
        }
    }
}
