/*
 * Stand-in for the vendor's native key check Soft_Safe.dll, built as libSoft_Safe.so so that Mono
 * finds it for [DllImport("Soft_Safe.dll")]. mdxv2 always refuses: it returns 0 for every key.
 */
int mdxv2(const char *str1, const char *str2)
{
    (void)str1;
    (void)str2;
    return 0;
}
