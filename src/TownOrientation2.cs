/// <summary>
/// Town trigger flags of BotMission3: entering TriggerN in its turning heading sets collideN,
/// otherwise collN.
/// </summary>
public class TownOrientation2 {
	public static bool collide1, collide2, collide3, collide4, collide5, collide6, collide7, collide8, collide9, collide10, collide11, collide12, collide13, collide14, collide15, collide16, collide17, collide18, collide19, collide20, collide21, collide22, collide23, collide24, collide25, collide26, collide27, collide28, collide29, collide30, collide31, collide32;
	public static bool coll1, coll2, coll3, coll4, coll5, coll6, coll7, coll8, coll9, coll10, coll11, coll12, coll13, coll14, coll15, coll16, coll17, coll18, coll19, coll20, coll21, coll22, coll23, coll24, coll25, coll26, coll27, coll28, coll29, coll30, coll31, coll32;
}
