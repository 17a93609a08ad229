/*
 * Builds one region of a random mission. On Start it finds the enemy handler and moves the player
 * to a random child Point of FPSPositionsGO. It then picks between 1 and possibleNumberOfObjects
 * props, chooses a random type from Props for each, and passes it to InstantiateSelectedPropType
 * with its slot index, which places that type's prefab at a random child Point of the type's
 * RandomPointsGO. RegionRandomizer sets possibleNumberOfObjects before activating the region,
 * so Start sees that value.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;


public class ProceduralMissionsManager : MonoBehaviour
{

    public GameObject FPSObject;
    public GameObject FPSPositionsGO;

    public int possibleNumberOfObjects;

    public PropsProperties[] Props;

    Point[] FPSPossiblePositions;
    Point[] RandomPoints;

    GameObject[] InstantiatedEnemies;
    int FPSChosenPosIndex;
    int NumOfProps;
    int InstantiatePropType;
    int InstantiatedObjectIndex;
    Vector3 EnemyPlacementPosition;
    Quaternion EnemyPlacementRotation;
    int pickedRandomPositionIndex;
    int RandomPointsLength;

   Sniper3DEnemyHandler EnemyHandler;
	// Use this for initialization
	void Start ()
    {
        setupReferences();
        InstantiatePlayer();
        InstantiateTargetObjs();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void setupReferences()
    {
        EnemyHandler = FindObjectOfType<Sniper3DEnemyHandler>();
    }

    public void InstantiatePlayer()
    {
        FPSPossiblePositions = FPSPositionsGO.GetComponentsInChildren<Point>();
        // Integer Random.Range excludes its maximum, so every Point can be picked. With no Point
        // children, the indexing below throws.
        FPSChosenPosIndex = UnityEngine.Random.Range(0, FPSPossiblePositions.Length);

        FPSObject.transform.position = FPSPossiblePositions[FPSChosenPosIndex].transform.position;
        // Only the point's yaw is kept, so the player stands upright however the point is tilted.
        FPSObject.transform.rotation = Quaternion.Euler(0, FPSPossiblePositions[FPSChosenPosIndex].transform.rotation.eulerAngles.y, 0);
        
    }

    public void InstantiateTargetObjs()
    {
        // The maximum is exclusive, hence the + 1: with possibleNumberOfObjects 3 the count is 1,
        // 2 or 3, and at 0 it is always 1.
        NumOfProps = UnityEngine.Random.Range(1, possibleNumberOfObjects + 1);
        InstantiatedEnemies = new GameObject[NumOfProps];

        for (int i = 0; i < NumOfProps; i++)
        {
            // The type list is rebuilt for each slot and picked from uniformly, so a type listed
            // twice in Props is twice as likely.
            int[] Props_randomArray = new int[Props.Length];
            for (int j = 0; j < Props.Length; j++)
            {
				Props_randomArray[j] = (int)Props[j].propType;
            }
			InstantiatePropType = Props_randomArray[UnityEngine.Random.Range(0, Props_randomArray.Length)];
			InstantiateSelectedPropType((PropTypes)InstantiatePropType, i);
        }
    }

    void InstantiateSelectedPropType(PropTypes propType, int indexForInstantiatedObj)
    {
        PropsProperties prop = System.Array.Find(Props, p => p.propType == propType);
        pickRandomInstantiationPoint(prop.RandomPointsGO);
        InstantiatedEnemies[indexForInstantiatedObj] = Instantiate(prop.PropPrefab, EnemyPlacementPosition, EnemyPlacementRotation);
    }

    /// <summary>
    /// Picks a uniformly random child Point of RandomPointsGO and stores its position and rotation
    /// in the placement fields. No Point children makes the indexing throw.
    /// </summary>
    void pickRandomInstantiationPoint(GameObject RandomPointsGO)
    {
        RandomPoints = RandomPointsGO.GetComponentsInChildren<Point>();
        pickedRandomPositionIndex = UnityEngine.Random.Range(0, RandomPoints.Length);
        EnemyPlacementPosition = RandomPoints[pickedRandomPositionIndex].transform.position;
        EnemyPlacementRotation = RandomPoints[pickedRandomPositionIndex].transform.rotation;
    }
}
