/*
 * Moves the character on the world X/Z plane from the Horizontal and Vertical axes, and Space
 * picks up or drops a tile. Facing, kept in mirror, follows the last nonzero horizontal input and
 * sets both the animator flag and the grab ray's direction. Grabbing parents a hit object tagged
 * Tile to the character; the next press messages it and detaches it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Controller : MonoBehaviour {
    bool TileTomado;
    GameObject tile;
    bool girar;
    bool mirror;
    Animator animator;
    Ray myray;


    public float pjSpeed = 4.5f;
   void Awake()
    {
        animator = GetComponent<Animator>();
    }

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        // The animator gets the previous frame's facing, because mirror is updated only further
        // down.
        animator.SetBool("mirror", mirror);
        transform.Translate(Vector3.right * Input.GetAxis("Horizontal") * pjSpeed * Time.deltaTime, Space.World);
        transform.Translate(Vector3.forward * Input.GetAxis("Vertical") * pjSpeed * Time.deltaTime, Space.World);
 
 
        if(Input.GetAxis("Horizontal")>0)
       
        {
           
            mirror = false;
        }
        else if(Input.GetAxis("Horizontal")<0)
        {
            mirror = true;
        }

    
        if(Input.GetKeyDown(KeyCode.Space))
        {
           

            if(TileTomado == false)
            {
                if(mirror == false)
                {
                    myray = new Ray(transform.position, Vector3.right);

                }else if(mirror == true)
                {
                    myray = new Ray(transform.position, Vector3.left);
                }

                RaycastHit infoTile;

                // The ray reaches 50 units, but hits beyond 15 are rejected, and an untagged first
                // hit blocks the grab.
                if(Physics.Raycast(myray, out infoTile, 50) && infoTile.distance <= 15 && infoTile.collider.gameObject.tag == "Tile")
                {
                   
                        tile = infoTile.collider.gameObject;
                        tile.transform.parent = transform;
                        TileTomado = true;

                   
                }

            }else if (TileTomado == true)
            {
                tile.SendMessage("cambiarbool");
                // This releases every child, not only the carried tile.
                transform.DetachChildren();
                TileTomado = false;
                
            }
        
        }

    
    }
}
