/*
 * Concrete keep-alive behaviour; requiring QCARBehaviour makes Unity add one when this is
 * attached.
 */
using UnityEngine;


[RequireComponent(typeof(QCARBehaviour))]
public class KeepAliveBehaviour : KeepAliveAbstractBehaviour
{
}
