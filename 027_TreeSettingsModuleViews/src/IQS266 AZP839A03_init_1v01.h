/*
* This file contains all the necessary settings for the IQS266 and this file can
* be changed from the GUI or edited here
* File:   IQS266_init.h
* Author: Obvevo
*/ 

#ifndef IQS266_INIT_H
#define IQS266_INIT_H

/* Change the Prox Settings */
/* Memory Map Position 0x80 - 0x81 */
#define PXS_SETTINGS_0                           0x80
#define PXS_SETTINGS_1                           0x00
#define PXS_SETTINGS_2                           0x10
#define PXS_SETTINGS_3                           0x00

/* Change the Event Mask and Timeout Periods */
/* Memory Map Position 0x82 - 0x83 */
#define EVENT_MASK                               0x3F
#define ZOOM_TIMEOUT                             0x1E
#define HALT_TIMEOUT                             0x14
#define RDY_TIMEOUT                              0x50

/* Change the Report Rates */
/* Memory Map Position 0x84 */
#define NM_PERIOD                                0x08
#define LP_PERIOD                                0x0A

/* Change the Thresholds */
/* Memory Map Position 0x85 - 0x88 */
#define PROX_THR_CH0                             0x10
#define TOUCH_THR_CH0                            0x24
#define TOUCH_THR_CH1                            0x30
#define TOUCH_THR_CH2                            0x30
#define TOUCH_THR_CH3                            0x30
#define TOUCH_THR_CH4                            0x30
#define TOUCH_THR_CH5                            0x30
#define TOUCH_THR_CH6                            0x00

/* Change the Channel Settings */
/* Memory Map Position 0x89 - 0x8A */
#define ATI_TARGET_CH1_6                         0x48
#define ATI_TARGET_CH0                           0x60
#define BASE_VALUE_CH1_6_CH0                     0x44
#define ACTIVE_CHANNELS                          0x3F

/* Change the Tap Gesture Settings */
/* Memory Map Position 0x8B */
#define TAP_TIMER_LIMIT                          0x28
#define TAP_THRESHOLD                            0x19

/* Change the Swipe Gesture Settings */
/* Memory Map Position 0x8C */
#define SWIPE_TIMER_LIMIT                        0x7D
#define SWIPE_THRESHOLD                          0x32

/* Change the Multiplication & Compensation Settings */
/* Memory Map Position 0x8D - 0x93 */
#define SENS_&_COMP_0                            0x02
#define COMPENSATION_0                           0x08
#define SENS_&_COMP_1                            0x02
#define COMPENSATION_1                           0x0A
#define SENS_&_COMP_2                            0x02
#define COMPENSATION_2                           0x0A
#define SENS_&_COMP_3                            0x02
#define COMPENSATION_3                           0x0C
#define SENS_&_COMP_4                            0x02
#define COMPENSATION_4                           0x0C
#define SENS_&_COMP_5                            0x02
#define COMPENSATION_5                           0x0E
#define SENS_&_COMP_6                            0x00
#define COMPENSATION_6                           0x00

#endif	/* IQS266_INIT_H */