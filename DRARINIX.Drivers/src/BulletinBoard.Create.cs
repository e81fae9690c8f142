using PK_ = PLMComponents.Parasolid.PK_;

namespace DRARINIX.Drivers
{
    public partial class BulletinBoard
    {
        /// <summary>
        /// Makes the kernel's bulletin board; it records nothing until StartBB makes it live.
        /// </summary>
        unsafe void CreateBB()
        {
            PK_.Unsafe.BB_t board;
            if (PK_.Unsafe.BB.create(&board) != PK_.Unsafe.ERROR.code_t.PK_ERROR_no_errors)
            {
                throw new System.Exception("Bluittin Board Unable to Create");
            }
            m_BBoard = board;
        }
    }
}
