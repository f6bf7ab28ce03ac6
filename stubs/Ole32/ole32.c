/* A plain stand-in for Windows' Ole32.dll, which Linux lacks. Mono loads it as libOle32.so for
   MessageFilter's DllImport("Ole32.dll"). CoRegisterMessageFilter registers nothing, as no COM
   server calls back here: it hands back no previous filter and returns S_OK. */
int CoRegisterMessageFilter(void *newFilter, void **oldFilter)
{
    if (oldFilter)
        *oldFilter = 0;
    return 0;
}
