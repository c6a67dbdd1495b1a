/* Stand-in for the native export of ObdeNix.ALPR.Core.dll that Global.InitializeAll calls:
 * SetCSWrapperFuntion keeps the program's callback pointer, GetCSWrapperFuntion hands it back to
 * the managed engine stand-in (stubs/native/NativeModule.cs), which calls it. Built as
 * libObdeNix.ALPR.Core.so and mapped by <dllmap> in the program's App.config. See README
 * "Stand-ins". */

static void *csWrapperFuntion;

void SetCSWrapperFuntion(void *pfunc)
{
    __atomic_store_n(&csWrapperFuntion, pfunc, __ATOMIC_SEQ_CST);
}

void *GetCSWrapperFuntion(void)
{
    return __atomic_load_n(&csWrapperFuntion, __ATOMIC_SEQ_CST);
}
