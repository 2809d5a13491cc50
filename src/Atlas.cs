using UnityEngine;

public class Atlas: MonoBehaviour
{
    public int duzina = 1;
    public int visina = 1;
    public int red;
    public int kolona;

    public float Tiles = 8f;
    private Vector2 uvv1;
    private Vector2 uvv2;
    private Vector2 uvv3;
    private Vector2 uvv4;

    void Start()
    {
        // Each tile spans 1/Tiles of the sheet; with Tiles 8, kolona 2 and duzina 3 give u from
        // 0.25 to 0.625.
        uvv1.x = kolona * (1.0f / Tiles);
        uvv1.y = red * (1.0f / Tiles);

        uvv2.x = (kolona + duzina) * (1.0f / Tiles);
        uvv2.y = red * (1.0f / Tiles);

        uvv3.x = (kolona + duzina) * (1.0f / Tiles);
        uvv3.y = (red + visina) * (1.0f / Tiles);

        uvv4.x = kolona * (1.0f / Tiles);
        uvv4.y = (red + visina) * (1.0f / Tiles);


        Mesh mesh = GetComponent<MeshFilter>().mesh;

        // Order uvv1, uvv2, uvv4, uvv3 assumes the quad's four vertices run bottom-left,
        // bottom-right, top-left, top-right; the array length must equal the vertex count.
        mesh.uv = new Vector2[] { uvv1, uvv2, uvv4, uvv3};

        // Only this script is removed, after its single run; the mesh keeps the new UVs.
        Destroy(this);
    }



}
