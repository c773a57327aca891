/*
 * Defines the game-flow states that scripts read and set through GameState, plus a five-member
 * BinderType enumeration.
 */
using UnityEngine;

public enum State
{
	INIT = 0,
	PLAY = 1,
	POLITICIAN = 2,
	BOOSTER = 3,
	BASKETFULL = 4,
	END = 5,
	SCORE_LOCAL = 6,
	SCORE_ONLINE = 7,
	ERROR = 8,
	BOOSTER_PAUSE = 9,
	ERROR_PAUSE = 10,
	PAUSE = 11,
	MENU = 12
}

public enum BinderType
{
	A = 0,
	B = 1,
	C = 2,
	D = 3,
	E = 4
}
