/*
 * Runs a downward aerial attack. On entry it removes control, replaces vertical velocity with
 * ImpulsoVertical, sets a rising gravity and adds 10 to Gana. While that rising gravity is in
 * place and vertical velocity reaches zero or beyond, Update zeroes the vertical velocity and
 * switches to the descending gravity, then integrates physics. A whoosh sound plays at
 * FrameImpulso, and reaching the ground height switches to "TrafBaixoNoArPousando". The horizontal
 * parts of velocity and acceleration are kept from the previous state throughout.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoTrafBaixoNoAr : EstadoPersonagem
    {
        public EstadoTrafBaixoNoAr(Personagem personagem) : base("TrafBaixoNoAr", "ArTrafBaixo", personagem)
        {
        }

        private float GravidadeSubida
        {
            get
            {
                return Constantes.Cristiano.Float("TrafBaixoNoAr.GravidadeSubida");
            }
        }

        private float GravidadeDescida
        {
            get
            {
                return Constantes.Cristiano.Float("TrafBaixoNoAr.GravidadeDescida");
            }
        }
        
        private float ImpulsoVertical
        {
            get
            {
                return Constantes.Cristiano.Float("TrafBaixoNoAr.ImpulsoVertical");
            }
        }
        
        private int PrimeiroFrameCancel
        {
            get
            {
                return Constantes.Cristiano.Int("TrafBaixoNoAr.PrimeiroFrameCancel");
            }
        }
        
        private int FrameImpulso
        {
            get
            {
                return Constantes.Cristiano.Int("TrafBaixoNoAr.FrameImpulso");
            }
        }

        /// <summary>
        /// Marks this as an attack state; the guard states shown here stay in guard only while the
        /// opponent's current state reports true.
        /// </summary>
        public override bool DeAtaque
        {
            get { return true; }
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
            {
                new FalaEstado("RA3", 2),
                new FalaEstado("RA10", 2),
                new FalaEstado("RA11", 2)
            };
        }

        /// <summary>
        /// Cancelling is allowed strictly after PrimeiroFrameCancel; with a value of 6, frames 7
        /// and later qualify and frame 6 does not.
        /// </summary>
        public override bool PodeCancelarNesteFrame(int frame)
        {
            return frame > PrimeiroFrameCancel;
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
                       {
                           "Especial1NoAr",
                           "TrafFrenteNoAr", 
                           "TrafTrasNoAr", 
                           "IniciarVoo", 
                           "TrafNoAr"
                       };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            personagem.Velocidade = new Vector2(personagem.Velocidade.X, ImpulsoVertical);
            personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, GravidadeSubida);
            // Gana grows by 10 each time this state starts; no cap is applied here.
            personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == FrameImpulso)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
            }
            
            // Aceleracao.Y still equal to GravidadeSubida marks the rising phase. After the swap
            // below it holds GravidadeDescida, so this block stops matching unless the two
            // constants are equal. Vertical velocity is zeroed so the fall starts from rest rather
            // than from whatever positive value the last step produced.
            if (personagem.Velocidade.Y >= 0 && personagem.Aceleracao.Y == GravidadeSubida)
            {
                personagem.Velocidade = new Vector2(personagem.Velocidade.X, 0);
                personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, GravidadeDescida);
            }
            
            personagem.AtualizarFisica();

            // The character stays in this state while above the ground height; the switch happens
            // on the first Update whose physics step reaches it.
            if (personagem.Posicao.Y < cenario.AlturaChao)
            {
                return;
            }
            
            personagem.ControladorEstados.TrocarEstado("TrafBaixoNoArPousando");
        }
    }
}
