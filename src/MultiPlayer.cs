/*
 * Controls whether the Next button can be pressed based on the two name fields, and NexButton
 * hides the multiplayer panel.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class MultiPlayer : MonoBehaviour
{
    public Button Next;
    public InputField Yourname,FriendName;
    public GameObject MultiPlayerSeason;
    // Start is called before the first frame update
    void Start()
    {
        Next.interactable=false;
    }

    // Update is called once per frame
    void Update()
    {
        // These checks read each field's characterLimit setting rather than the typed text; the
        // text comparison further down is the only rule here that depends on what was entered.
        if(Yourname.characterLimit <=3 &&  FriendName.characterLimit <=3)
                {
                    Next.interactable=false;
                }

                  if(FriendName.characterLimit <=3 &&  Yourname.characterLimit <=3)
                {
                    Next.interactable=false;
                }
                  if(Yourname.characterLimit == 5 &&  FriendName.characterLimit != 5)
                {
                    Next.interactable=false;
                }
                else 
                {
                    Next.interactable=true;
                }
        // Runs after the other checks, so identical names, including two empty fields, leave Next
        // disabled for this frame.
        if(Yourname.text == FriendName.text)
        {
            Next.interactable = false;
        }
    }

    public void NexButton()
    {
        if(Yourname==FriendName)
        {
            Next.interactable=false;
        }
        MultiPlayerSeason.SetActive(false);

    }
}
