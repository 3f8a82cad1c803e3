/* Stand-in for the native tablet library that 002's UnityTabletPlugin calls (a device: see README).
   There is no pen here: the mouse presses at full pressure, as the strokes that read the pressure (2D canvas and 3D
   overlay alike) expect when no pen is in use. */
static int initialised = 0;

void UnityTabletPlugin_InitPlugin(void) { initialised = 1; }

void UnityTabletPlugin_DestroyPlugin(void) { initialised = 0; }

float UnityTabletPlugin_GetCurrentPressure(void) { return 1.0f; }
