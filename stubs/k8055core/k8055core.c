/*
 * Stand-in for the Velleman K8055 card driver k8055core.dll.
 * It is not the driver and talks to no USB device: it keeps the state of
 * up to four cards in memory so that the plugin can run without hardware.
 *  K8055_CARDS   the addresses of the cards present, e.g. "0,2"
 *                (unset: card 0 alone; empty or no address: none), read at K8055FindCards.
 *  K8055_INPUTS  a text file, one line a card:
 *                "address DI1 DI2 DI3 DI4 DI5 AI1 AI2"; unset: inputs are 0.
 * Counters 1 and 2 count the rising edges of DI1 and DI2 seen from read to read.
 * Return codes are those of HR in src/Source/K8055Plugin.Web/HR.cs.
 */
#include <stdio.h>
#include <stdlib.h>

#define K_OK 0
#define K_ALREADY_OPEN -2
#define K_NOT_PRESENT -3
#define K_NOT_OPEN -4
#define K_INVALID_OUTPUT -5
#define K_INVALID_VALUE -6
#define K_INVALID_CARD_NUMBER -7

typedef struct
{
	int AI[2];
	int DI[5];
	int CTR[2];
	int AO[2];
	int DO[8];
} CardStatus;

static int present[4];
static int opened[4];
static int outDO[4][8];
static int outAO[4][2];
static int counters[4][2];
static int lastDI[4][2];

static int checkCard( int cardAddr )
{
	if( cardAddr < 0 || cardAddr > 3 )
	{
		return K_INVALID_CARD_NUMBER;
	}
	if( !present[cardAddr] )
	{
		return K_NOT_PRESENT;
	}
	return opened[cardAddr] ? K_OK : K_NOT_OPEN;
}

/* Checks the card, then an output or counter number below count and a value from 0 to max. */
static int checkOutput( int cardAddr, int nr, int count, int value, int max )
{
	int retVal = checkCard( cardAddr );

	if( retVal == K_OK && ( nr < 0 || nr >= count ) )
	{
		retVal = K_INVALID_OUTPUT;
	}
	else if( retVal == K_OK && ( value < 0 || value > max ) )
	{
		retVal = K_INVALID_VALUE;
	}
	return retVal;
}

static void readInputs( int cardAddr, CardStatus *pCardData )
{
	const char *name = getenv( "K8055_INPUTS" );
	FILE *file = name ? fopen( name, "r" ) : NULL;
	int v[8];
	int i;

	for( i = 0; i < 5; i++ )
	{
		pCardData->DI[i] = 0;
	}
	pCardData->AI[0] = pCardData->AI[1] = 0;
	if( file == NULL )
	{
		return;
	}
	while( fscanf( file, "%d %d %d %d %d %d %d %d",
		&v[0], &v[1], &v[2], &v[3], &v[4], &v[5], &v[6], &v[7] ) == 8 )
	{
		if( v[0] == cardAddr )
		{
			for( i = 0; i < 5; i++ )
			{
				pCardData->DI[i] = v[i + 1] ? 1 : 0;
			}
			pCardData->AI[0] = v[6];
			pCardData->AI[1] = v[7];
			break;
		}
	}
	fclose( file );
}

static void fillStatus( int cardAddr, CardStatus *pCardData, int count )
{
	int i;

	readInputs( cardAddr, pCardData );
	for( i = 0; i < 2; i++ )
	{
		if( count && pCardData->DI[i] && !lastDI[cardAddr][i] )
		{
			counters[cardAddr][i]++;
		}
		lastDI[cardAddr][i] = pCardData->DI[i];
		pCardData->CTR[i] = counters[cardAddr][i];
		pCardData->AO[i] = outAO[cardAddr][i];
	}
	for( i = 0; i < 8; i++ )
	{
		pCardData->DO[i] = outDO[cardAddr][i];
	}
}

int K8055FindCards( int *pFound )
{
	const char *cards = getenv( "K8055_CARDS" );
	int i;

	for( i = 0; i < 4; i++ )
	{
		present[i] = ( cards == NULL && i == 0 );
	}
	for( ; cards != NULL && *cards != '\0'; cards++ )
	{
		if( *cards >= '0' && *cards <= '3' )
		{
			present[*cards - '0'] = 1;
		}
	}
	for( i = 0; i < 4; i++ )
	{
		pFound[i] = present[i];
	}
	return K_OK;
}

int K8055OpenCard( int cardAddr )
{
	int retVal = checkCard( cardAddr );

	if( retVal == K_OK )
	{
		return K_ALREADY_OPEN;
	}
	if( retVal == K_NOT_OPEN )
	{
		opened[cardAddr] = 1;
		retVal = K_OK;
	}
	return retVal;
}

int K8055CloseCard( int cardAddr )
{
	int retVal = checkCard( cardAddr );

	if( retVal == K_OK )
	{
		opened[cardAddr] = 0;
	}
	return retVal;
}

int K8055InitCard( int cardAddr, CardStatus *pCardData )
{
	int retVal = checkCard( cardAddr );
	int i;

	if( retVal != K_OK )
	{
		return retVal;
	}
	for( i = 0; i < 8; i++ )
	{
		outDO[cardAddr][i] = 0;
	}
	for( i = 0; i < 2; i++ )
	{
		outAO[cardAddr][i] = 0;
		counters[cardAddr][i] = 0;
	}
	fillStatus( cardAddr, pCardData, 0 );
	return K_OK;
}

int K8055ReadCard( int cardAddr, CardStatus *pCardData )
{
	int retVal = checkCard( cardAddr );

	if( retVal == K_OK )
	{
		fillStatus( cardAddr, pCardData, 1 );
	}
	return retVal;
}

int K8055SetDO( int cardAddr, int doNr, int value )
{
	int retVal = checkOutput( cardAddr, doNr, 8, value, 1 );

	if( retVal == K_OK )
	{
		outDO[cardAddr][doNr] = value;
	}
	return retVal;
}

int K8055SetAO( int cardAddr, int aoNr, int value )
{
	int retVal = checkOutput( cardAddr, aoNr, 2, value, 255 );

	if( retVal == K_OK )
	{
		outAO[cardAddr][aoNr] = value;
	}
	return retVal;
}

int K8055ResetCTR( int cardAddr, int ctrNr )
{
	int retVal = checkOutput( cardAddr, ctrNr, 2, 0, 0 );

	if( retVal == K_OK )
	{
		counters[cardAddr][ctrNr] = 0;
	}
	return retVal;
}
