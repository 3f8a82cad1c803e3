/* Stand-in for the native tablet library that 002's UnityTabletPlugin calls (a device: see README).
   There is no pen here, so the pressure is always 0. */
static int initialised = 0;

void UnityTabletPlugin_InitPlugin(void) { initialised = 1; }

void UnityTabletPlugin_DestroyPlugin(void) { initialised = 0; }

float UnityTabletPlugin_GetCurrentPressure(void) { return 0.0f; }
