using UnityEngine;

public class collector : MonoBehaviour
{
    private GameObject spawner;
    private float maxX;         //max position x
    private float minX;          //minj position x
    private float crtAreaX;     //safe areas we called it in Grids
    private float[]xGrid;
    private GameObject def;
    [SerializeField] 
    private float safeArea=0.5625f; //ignore points that u can't pass the dist and reset the distans
    [SerializeField]
    private GameObject[] form11;    //to video the game i grdis needed to make srand forest and the player more easy play
    [SerializeField]
    private GameObject[] form12;
    [SerializeField]
    private GameObject[] form13;
    [SerializeField]
    private GameObject[] form14;
    [SerializeField]
    private GameObject[] form15;
    void Awake(){
        spawner = GameObject.FindGameObjectWithTag("spawner");
        getminMax();
    }
    void getminMax(){           //to calculte min and max for x axis
        // The x of this point is the right screen edge. minX mirrors it, which assumes the camera
        // is centred at x 0.
        Vector3 lowerRightCorner=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,0,0));//to get dist between middle screen to right side -->we divide this coner and this will be add or ignore
        maxX= lowerRightCorner.x- 0.5f;  //if you take a game play comentry might see that the top is so big this little safe dist coused by this -0.5
        minX= -lowerRightCorner.x+ 0.5f;//for calculting the min log all togeter
    }
    void getGrids(int n){
        // n cells need n+1 boundaries. With minX -2, maxX 2 and n 4 the grid is -2,-1,0,1,2. An
        // empty array places nothing.
        xGrid = new float[n+1];     //add one becoucse the dist is always one than form lenth
        float length = Mathf.Abs(maxX-minX)/n;
        xGrid[0]=minX;               //first is min
        for(int i =1 ; i<=n ; i++){ //fill the rest of grids table befor first table elment
            xGrid[i]= xGrid[i-1]+length;
        }
    }
    
    /// <summary>
    /// Stores the gap between the placed item and its cell boundary, or 0 when the gap is no larger
    /// than safeArea.
    /// </summary>
    void getCrtAreaX(float x ,float boundary){  //claculte if the safeArea is valid
        float dis = Mathf.Abs(boundary-x); //ckeck it is bigger than safe area
         if(dis > safeArea){ 
        crtAreaX = dis; }
         else
        crtAreaX=0;
    }
    void placeRow(GameObject cld,GameObject[] form,bool leftToRight){ //calculte and gets the position and spawn point
        
        // This must come first, because the random y below is taken from the row's new position.
        cld.gameObject.transform.localPosition=spawner.transform.position;//go to spawn area
        getGrids(form.Length);      //calculte grids
        // Reset so the first cell's range is not shifted by the previous row.
        crtAreaX=0;
        if(leftToRight==true){
        for(int i=0;i<form.Length;i++)//run all form
        {
        // The lower bound moves right by the gap left in the previous cell. An item at 0.2 in cell
        // [0,1] leaves 0.8, so cell [1,2] starts at 1.8.
        float randX = Random.Range(xGrid[i]+crtAreaX,xGrid[i+1]); //you should take care about max x that you calclate for grid
        float randY= Random.Range(cld.transform.localPosition.y, cld.transform.localPosition.y + 1.875f);
        Vector2 pos = new Vector2(randX, randY);
        form[i].transform.localPosition=pos;
        getCrtAreaX(randX,xGrid[i+1]);
        }
        }
        else if(leftToRight==false){
        // The mirrored pass runs right to left and pulls each upper bound left by the previous
        // gap.
        for(int i=form.Length ; i>0 ; i--){
        float randX = Random.Range(xGrid[i-1],xGrid[i]-crtAreaX);
        float randY= Random.Range(cld.transform.localPosition.y, cld.transform.localPosition.y + 1.875f);
        Vector2 pos = new Vector2(randX, randY);
        form[i-1].transform.localPosition=pos;
        getCrtAreaX(randX,xGrid[i-1]);
        }
        }
    }
    /// <summary>
    /// Rows 1, 3 and 5 are filled left to right; rows 2 and 4 are filled right to left.
    /// </summary>
    void OnTriggerEnter2D(Collider2D cld){   //colider -->it must send this to   this object.gameobject
        if(cld.tag=="row1"){
        placeRow(cld.gameObject,form11,true);}
        else if(cld.tag=="row2"){
        placeRow(cld.gameObject,form12,false);}
        else if(cld.tag=="row3"){
        placeRow(cld.gameObject,form13,true);}
        else if(cld.tag=="row4"){
        placeRow(cld.gameObject,form14,false);}   
        else if(cld.tag=="row5"){
        placeRow(cld.gameObject,form15,true);} 
    }
    
}
