/* Stand-in for prolat.dll, the native projection library that src/ProLat.cs calls.
 * It exports the same four functions and hands the work to PROJ. Built as libprolat.so,
 * which Mono loads for DllImport("prolat.dll"). */
#include <proj.h>
#include <proj_experimental.h>
#include <stdio.h>
#include <string.h>

#define MAX_HANDLES 64
static PJ *handles[MAX_HANDLES];	/* handle h is handles[h-1]; 0 is a failed definition */

static int keep(PJ *crs)
{
	int i;
	if (crs == NULL)
		return 0;
	for (i = 0; i < MAX_HANDLES; i++)
		if (handles[i] == NULL) {
			handles[i] = crs;
			return i + 1;
		}
	proj_destroy(crs);
	return 0;
}

static PJ *handle(int h)
{
	return (h >= 1 && h <= MAX_HANDLES) ? handles[h - 1] : NULL;
}

/* The geographic CRS of the datum: NAD83 is EPSG:4269, NAD27 EPSG:4267. */
static PJ *geographic(const char *datum)
{
	const char *code;
	if (datum != NULL && strcmp(datum, "NAD83") == 0)
		code = "4269";
	else if (datum != NULL && strcmp(datum, "NAD27") == 0)
		code = "4267";
	else
		return NULL;
	return proj_create_from_database(NULL, "EPSG", code, PJ_CATEGORY_CRS, 0, NULL);
}

int ProLatDefineLatLong(const char *datum)
{
	return keep(geographic(datum));
}

/* State plane zone Z is the conversion EPSG:(10000+Z) in SPCS27 and EPSG:(10030+Z) in SPCS83. */
int ProLatDefineSPCS(const char *datum, int zone, const char *units)
{
	char code[16];
	PJ *geog, *conv, *cs = NULL, *crs = NULL;
	if (units == NULL || strcmp(units, "us-ft") != 0)
		return 0;
	geog = geographic(datum);
	if (geog == NULL)
		return 0;
	snprintf(code, sizeof code, "%d", 10000 + zone + (strcmp(datum, "NAD83") == 0 ? 30 : 0));
	conv = proj_create_from_database(NULL, "EPSG", code, PJ_CATEGORY_COORDINATE_OPERATION, 0, NULL);
	if (conv != NULL)
		cs = proj_create_cartesian_2D_cs(NULL, PJ_CART2D_EASTING_NORTHING, "US survey foot", 0.3048006096012192);
	if (cs != NULL)
		crs = proj_create_projected_crs(NULL, "State Plane", geog, conv, cs);
	proj_destroy(cs);
	proj_destroy(conv);
	proj_destroy(geog);
	return keep(crs);
}

/* X is longitude or easting, Y latitude or northing; 0 when every point is transformed. */
int ProLatTransform(int from, int to, double *x, double *y, double *z, int count)
{
	PJ *op, *lonlat;
	size_t done;
	int failed;
	if (handle(from) == NULL || handle(to) == NULL || count < 0)
		return 1;
	op = proj_create_crs_to_crs_from_pj(NULL, handle(from), handle(to), NULL, NULL);
	if (op == NULL)
		return 1;
	lonlat = proj_normalize_for_visualization(NULL, op);
	proj_destroy(op);
	if (lonlat == NULL)
		return 1;
	done = proj_trans_generic(lonlat, PJ_FWD, x, sizeof *x, count, y, sizeof *y, count,
		z, sizeof *z, count, NULL, 0, 0);
	failed = done != (size_t)count || proj_errno(lonlat) != 0;
	proj_destroy(lonlat);
	return failed;
}

void ProLatClose(int h)
{
	if (handle(h) != NULL) {
		proj_destroy(handles[h - 1]);
		handles[h - 1] = NULL;
	}
}
