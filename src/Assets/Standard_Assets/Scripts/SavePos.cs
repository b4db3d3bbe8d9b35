namespace Assets.Standard_Assets
{
    // Saved position and rotation of one board object (SaveData).
    public class SavePos
    {
        public string objectName;
        public float posX, posY, posZ;
        public float rotX, rotY, rotZ;
    }
}
