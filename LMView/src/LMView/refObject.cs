/*
 * Holds, in static fields, the objects the rest of the program shares, such as the device, modbus
 * and view objects RampTest uses. setObject creates the batch configuration and modbus objects.
 * Each factory method builds a new object, stores it in its field and returns it, replacing any
 * earlier one. Each field stays null until its setter runs.
 */
using System;

namespace LMView
{
    public class refObject
    {
         // Interface and Class Object
        
        #region Variable_Declaration


        public static LMView lmView;
        public static LittleMasterDevice objLittleMasterDevice;
        public static LittleMasterMain objLittleMasterMain;      // LM
        public static BatchConfiguration objBatchConfiguration;
        public static modbus objModbus;                
        #endregion Variable_Declaration

        public static void setObject()
        {
            objBatchConfiguration = new BatchConfiguration();
            objModbus = new modbus();
            
        }
        public static LittleMasterMain LittleMasterMain(LMView lmDisp)
        {
            objLittleMasterMain = new LittleMasterMain(lmDisp);
            return objLittleMasterMain;
        }

        public static LittleMasterDevice LittleMasterDevice()
        {
            objLittleMasterDevice = new LittleMasterDevice();
            return objLittleMasterDevice;
        }


    }
}
