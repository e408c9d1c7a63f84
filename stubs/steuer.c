/* Stand-in for the Steuer-Bibliothek that UnsafeCode loads. */
#include <math.h>
#include <stdio.h>
#include <stdlib.h>

double Steuerberech(const char *data, char **result)
{
    double x = floor(atof(data)), steuer;
    if (x <= 12096) steuer = 0;
    else if (x <= 17443) { double y = (x - 12096) / 10000; steuer = (932.30 * y + 1400) * y; }
    else if (x <= 68480) { double z = (x - 17443) / 10000; steuer = (176.64 * z + 2397) * z + 1015.13; }
    else if (x <= 277825) steuer = 0.42 * x - 10911.92;
    else steuer = 0.45 * x - 19246.67;
    steuer = floor(steuer);
    *result = malloc(32);
    snprintf(*result, 32, "%.0f", steuer);
    return steuer;
}

int releaseString(char **ptr)
{
    free(*ptr);
    *ptr = NULL;
    return 1;
}
