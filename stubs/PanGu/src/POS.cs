// Stand-in for PanGu's POS enum: the part-of-speech names 019_MongoDBWebService maps.
namespace PanGu
{
    public enum POS
    {
        POS_UNK = 0,
        POS_A_M, POS_A_NR, POS_A_NS, POS_A_NT, POS_A_NX, POS_A_NZ, POS_A_Q,
        POS_D_A, POS_D_B, POS_D_C, POS_D_D, POS_D_E, POS_D_F, POS_D_H, POS_D_I, POS_D_K, POS_D_L,
        POS_D_MQ, POS_D_N, POS_D_O, POS_D_P, POS_D_R, POS_D_S, POS_D_T, POS_D_U, POS_D_V, POS_D_W,
        POS_D_X, POS_D_Y, POS_D_Z
    }
}
