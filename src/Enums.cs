// Hit counts first: NONE to BIG are 0 to 3, the hits a block needs.
public enum BLOCK
{
	NONE,
	SMALL,
	MID,
	BIG,
	MAN,
	FEVER
}

public enum STATE
{
	IDLE,
	HIT,
	DEAD,
	FEVER
}
