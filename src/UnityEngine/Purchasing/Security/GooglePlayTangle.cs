using System;

namespace UnityEngine.Purchasing.Security {
    public class GooglePlayTangle
    {
        public static byte[] Data() {
        	return Obfuscator.DeObfuscate(data, order, key);
        }

        #if UNITY_5_5_OR_NEWER && !UNITY_5_6_OR_NEWER
        [Obsolete("Now tangle class is internal. This property will be removed on next Unity releases.")]
        #endif
        private static byte[] data = Convert.FromBase64String("rkFS7jvyWCRQIusFHpZDLpYM+84yCi8TQsIPSzHyd6OKE0QiV0uQV4T3oG4cS3PZwwMKxxgS2QxQPL8F+ErJ6vjFzsHiToBOP8XJycnNyMtMp6ewCXNLAqOjOpqOwYlQT9v6uBN8Yt1jffJaZlsrA5Zm3GB3bj8a9al/CkZPJgrreexqzGv7x6r5ruP5mMENXWTR6JxLHGRqHGfVVb7JofouKd0uFiwNSMH2AyGF6OLvvm4AcKilN66lHtc90npxbOt8Jybtg3JKycfI+ErJwspKycnIXO0Gw7S90nl/cdDmgW28d7OdLUxRKFF0zfI0Z52JBytuX3H+N4yxC2ppah0/2OjAoWyLZlLlU11kGgBjMIPxmBRfFeYa25Wi09orJcrLycjJ");
        static int[] order = new int[] { 5,11,9,5,12,5,7,8,10,13,11,13,12,13,14 };
        static int key = 200;
    }
}
