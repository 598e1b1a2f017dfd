using System;

namespace UnityEngine.Purchasing.Security {
    public class AppleTangle
    {
        public static byte[] Data() {
        	return Obfuscator.DeObfuscate(data, order, key);
        }

        #if UNITY_5_5_OR_NEWER && !UNITY_5_6_OR_NEWER
        [Obsolete("Now tangle class is internal. This property will be removed on next Unity releases.")]
        #endif
        private static byte[] data = Convert.FromBase64String("l5L+lMaVr5StoqfxoKK3pvH3lbcmpaSirY4i7CJTx8ChpZQlVpSOoqCit6bx95W3lLWip/Ggrreu5dTU9sHIzcXKx8GEy8qE0MzN14THwdYr1yXEYr//rYs2Flzg7FTEnDqxUayPoqWhoaOmpbK6zNDQ1Neei4vT0M3CzcfF0MGExt2ExcrdhNTF1tAMeNqGkW6BcX2rcs9wBoCHtVMFCP0Doa3Ys+TytbrQdxMvh5/jB3HLFZT8SP6glijMFyu5esHXW8P6wRiE5+WUJqWGlKmirY4i7CJTqaWlpZGWlZCUl5L+s6mXkZSWlJ2WlZCUEZ4JUKuqpDavFYWyitBxmKl/xrLGyMGE19DFysDF1sCE0MHWydeExRO/GTfmgLaOY6u5Euk4+sds7ySzbb3WUfmqcdv7P1aBpx7xK+n5qVWrOZlXj+2MvmxaahEdqn36uHJvmamirY4i7CJTqaWloaGkpyalpaT4oaSnJqWrpJQmpa6mJqWlpEA1Da2SPeiJ3BNJKD94V9M/VtJ205TrZQ8H1Tbj9/FlC4vlF1xfR9RpQgfogEZPdRPUe6vhRYNuVcncSUMRs7PT04rF1NTIwYrHy8mLxdTUyMHHxcrAhMfLysDN0M3LyteEy8KE0dfBmYLDhC6XzlOpJmt6TweLXffO/8DDK6wQhFNvCIiEy9QSm6WUKBPna9TIwYT2y8vQhOfllLqzqZSSlJCWfZLbZSPxfQM9HZbmX3xx1TraBfbdhMXX19HJwdeExcfHwdTQxcrHwS+9LXpd78hRow+GlKZMvJpc9K131sXH0M3HwYTX0MXQwcnBytDXipSUtaKn8aCut67l1NTIwYTtyseKlcjBhO3Kx4qVgpSAoqfxoK+3ueXUiuQCU+Pp26z6lLuip/G5h6C8lLLelCal0pSqoqfxuaulpVugoKempaz6lCaltaKn8bmEoCalrJQmpaCUjiLsIlOppaWhoaSUxpWvlK2ip/G7ISchvz2Z45NWDT/kKohwFTS2fDE63qgA4y//cLKTl29gq+lqsM111MjBhOfB1tDNws3HxdDNy8qE5dHb5Qw8XXVuwjiAz7V0Bx9Av45nu6KUq6Kn8bm3paVboKGUp6WlW5S5lCagH5QmpwcEp6alpqalppSpoq0aUNc/SnbAq2/d65B8Bppd3FvPbM3CzcfF0M3LyoTl0dDMy9bN0N2VuzV/uuP0T6FJ+t0giU+SBvPo8UijSNmdJy/3hHecYBUbPuuuz1uPWKKn8bmqoLKgsI90zeMw0q1aUM8pgpSAoqfxoK+3ueXU1MjBhOfB1tDQzMvWzdDdlbKUsKKn8aCnt6nl1IiEx8HW0M3CzcfF0MGE1MvIzcfdhMvChNDMwYTQzMHKhMXU1MjNx8UksI90zeMw0q1aUM8piuQCU+Pp27KUsKKn8aCnt6nl1NTIwYT2y8vQ4dq76M/0MuUtYNDGr7Qn5SOXLiWExcrAhMfB1tDNws3HxdDNy8qE1GTHl9NTnqOI8k9+q4Wqfh7XvesRi5QlZ6Ksj6KloaGjpqaUJRK+JRftfNI7l7DBBdMwbYmmp6WkpQcmpcCRh7Hvsf25FzBTUjg6a/QeZfz09A4ucX5AWHSto5MU0dGF");
        static int[] order = new int[] { 8,34,2,38,55,35,39,54,52,26,13,54,23,42,59,19,22,47,59,48,24,53,36,43,56,53,39,58,40,36,46,39,38,39,40,39,40,49,59,55,47,47,52,50,54,48,51,51,52,55,54,51,59,54,54,59,57,59,58,59,60 };
        static int key = 164;
    }
}
