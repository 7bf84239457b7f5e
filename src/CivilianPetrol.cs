/// <summary>
/// A civilian's or animal's patrol: PlayerPetrol's walk at movementSpeed, to random points when
/// isRandomMovement.
/// </summary>
public class CivilianPetrol : PlayerPetrol {

	public bool isRandomMovement {
		get { return is_civilian; }
		set { is_civilian = value; }
	}
}
