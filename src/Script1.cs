using UnityEngine;

public class Script1 : MonoBehaviour
{
    public int money = 3;
    public int vie = 3;
    int Ajouter(int nombre1, int nombre2)
    {
        return nombre1 + nombre2;
    }

    void DireBonjour()
    {
        print("Bonjour");
    }

    // Start is called before the first frame update
    void Start()
    {
        DireBonjour();
        // Prints 10.
        print(Ajouter(4, 6));

        //l'instruction != signifie "different"
        //l'instruction == signifie "strictement égal à"
        if (vie > 0)
        {
            print("vie plus grand que 0");
        }
        else
        {
            if (vie < 0)
            {
                print("vie plus petit que 0");
            }
            else 
            {
                print("vie = 0");
            }
            
        }

        // True with defaults 3 and 3; both must exceed 1.
        if (vie > 1 && money > 1)
        { 
            print("la condition retourne vrai");
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
